/*
 * Scoring contract exposing a final score, highscore and first-time flags, and star and time score
 * calculations.
 */
using UnityEngine;

public interface IScore {	
	void CalculatePoints();
	
	int finalScore {get; set;}
	bool isHighscore {get; set;}
	bool isFirst {get; set;}
	
	bool AllStars{get;}
	int StarCount {get;}
	
	float CalculateStarsLimit();
	int CalculateStarsCount();
	int CalculateTimeScore();
}
