/// <summary>
/// Sound effect names numbered by position, with Default as 0.
/// </summary>
public enum Sound 
{
	Default,
	
	Button,
	
	Proximity,
	
	Star1,
	Star2,
	Star3,
	Star4,
	
	Fail,
	Highscore,
	Unlock,
	
	EngineStart,
	EngineStop,
	
	Bong,
	
	Lowscore,
	MineExplode,
	
	Vroom,
	
	Button_drive,
	Button_menu_swipe
}
