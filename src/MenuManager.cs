/*
 * Picks which menu prefab to instantiate at scene start from the static state, which other scripts
 * set before loading the menu scene. The tournament and versus states both load the tournament
 * levels menu.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

		public enum MenuState{MAIN_MENU,MAP_MENU,TOURNAMENT_MENU,VERSUS_MENU};
		public static MenuState state = new MenuState();
		
		// Use this for initialization
		void Start () {
				
			if(state == MenuState.MAIN_MENU){
				Instantiate(Resources.Load("Menus/MainMenu"));
				GameObject uiPanel = GameObject.FindGameObjectWithTag("UI");
				// Ad state changes only if an object tagged UI exists; otherwise the menu still
				// opens.
				if (uiPanel != null)
				{
						AdConstants.currentState = AdConstants.States.OnMainMenu;
						uiPanel.GetComponent<AdManager>().ChangeState();	
				}
			}else if(state == MenuState.TOURNAMENT_MENU){
				Instantiate(Resources.Load("Menus/TorunamentLevelsMenu"));
				GameObject uiPanel = GameObject.FindGameObjectWithTag("UI");
				if (uiPanel != null)
				{
						AdConstants.currentState = AdConstants.States.OnMainMenu;
						uiPanel.GetComponent<AdManager>().ChangeState();	
				}
			}else if(state == MenuState.VERSUS_MENU){
				Instantiate(Resources.Load("Menus/TorunamentLevelsMenu"));
				GameObject uiPanel = GameObject.FindGameObjectWithTag("UI");
				if (uiPanel != null)
				{
						AdConstants.currentState = AdConstants.States.OnMainMenu;
						uiPanel.GetComponent<AdManager>().ChangeState();	
				}
			}else{
				// MAP_MENU falls here and opens the main menu without touching ad state.
				Instantiate(Resources.Load("Menus/MainMenu"));
			}
		}
}
