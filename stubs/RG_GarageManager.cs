// Stand-in for the racing kit's garage manager: only the player name that the menu hands on.
public class RG_GarageManager {
	public RG_PlayableVehicles playableVehicles = new RG_PlayableVehicles();
}

public class RG_PlayableVehicles {
	public string playerName;
}
