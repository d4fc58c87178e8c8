/*
 * Keeps one persistent instance that carries the chosen map, country and teams between scenes, and
 * reads and writes level progress in PlayerPrefs. Continents 0 to 5 map to fixed lists of team
 * codes. Progress keys are built from a map number or a team code, and reset and unlock walk all
 * six continents.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour {

		[HideInInspector]
		public int selectedMapNumber;
		[HideInInspector]
		public int selectedCountryNumber;
		[HideInInspector]
		public string selectedOponentCountry = string.Empty;
		[HideInInspector]
		public string selectedOwnCountry = string.Empty;
		[HideInInspector]
		public int totalNumberOfMaps = 5;
		
		private static LevelSelectionManager mInstance = null;
		
		public static LevelSelectionManager instance {
			get {
			return mInstance;
			}
		}
		
		public void Awake()
		{
			// The first instance survives scene loads. Any later copy, such as one in a reloaded
			// scene, destroys its own object, so instance keeps pointing at the first.
			if(mInstance == null)
			{
				mInstance = this;
				DontDestroyOnLoad(this.gameObject);
			}else{
				Destroy(this.gameObject);
			}
		}

		// Use this for initialization
		void Start () {
			
			// Restores the last saved own team, or an empty string if none was saved.
			this.selectedOwnCountry = selectedOwnTeam();
		}
		
		public string[] teamsForContinent(int continent){
			switch(continent){
				
				case 0:
					return new string[]{"USA","MEX"};
				case 1:	
					return new string[]{"HON","CRC","COL","ECU","BRA","CHI","URU","ARG"};
				case 2:
					return new string[]{"ALG","GHA","NGA","CIV","CMR"};
				case 3:
					return new string[]{"AUS"};
				case 4:
					return new string[]{"IRN","JPN","KOR"};
				case 5:	
					return new string[]{"RUS","ENG","NED","GER","BEL","FRA","SUI","CRO","BIH","ESP","POR","ITA","GRE"};
				default:
					// Any other number yields two empty strings, so loops over the result still
					// run twice.
					return new string[]{string.Empty, string.Empty};
			}
		}
	
		public string selectedOwnTeam(){
			return PlayerPrefs.GetString("SELECTED_OWN_TEAM",string.Empty);
		}
	
		public void setSelectedOwnTeam(string teamName){
			PlayerPrefs.SetString("SELECTED_OWN_TEAM",teamName);
			PlayerPrefs.Save();
		}
		
		public int highestUnlockedMap(){
			return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP",0);
		}

		public void setHighestUnlockedMap(int mapNumber){
			PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP",mapNumber);
			PlayerPrefs.Save();
		}

		public int highestUnlockedCountryForMap(int mapNumber){
			return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+mapNumber,0);
		}

		public void setHighestUnlockedCountryForMap(int mapNumber,int countryNumber){
			PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+mapNumber,countryNumber);
			PlayerPrefs.Save();
		}
	
		public int getStarsForCountry(string countryName){
			return PlayerPrefs.GetInt("STARS_"+countryName,0);
		}

		public void setStarsForCountry(string countryName, int stars){
			// Only raises the stored count: with 2 stored, stars 1 leaves 2 and stars 3 writes 3.
			// Unlike the other setters, this one does not call Save.
			if(stars > getStarsForCountry(countryName)){
				PlayerPrefs.SetInt("STARS_"+countryName,stars);
			}
		}	
	
		public void resetLevelData(){
			// Clears the selections on the static instance rather than on this object.
			LevelSelectionManager.instance.selectedOwnCountry = string.Empty;
			LevelSelectionManager.instance.selectedOponentCountry = string.Empty;
			
			PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
			PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");

			for(int i=0;i<6;i++){
				PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+i);
				string[] teams = teamsForContinent(i);
				for(int j=0;j<teams.Length;j++){
					PlayerPrefs.DeleteKey("STARS_"+teams[j]);
				}
			}
		}
		public void unlockAllItems(){
			
			setHighestUnlockedMap(5);
			for(int i=0;i<6;i++){
					string[] teams = teamsForContinent(i);
					// Sets each map's highest country to its last team index, for example 7 for
					// continent 1, which has eight teams.
					setHighestUnlockedCountryForMap(i,teams.Length-1);
					for(int j=0;j<teams.Length;j++){
						setStarsForCountry(teams[j],3);
				}
			}

		}
}
