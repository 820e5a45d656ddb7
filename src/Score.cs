using UnityEngine;

using System.Xml.Serialization;

/// <summary>
/// Scores are ordered from highest to lowest by CompareTo; the parameterless constructor is there
/// for XML serialization.
/// </summary>
public class Score : System.IComparable
{

	//--------------------------------------------------------------------------
	
	private int scoreAmount;			// score amount
	private string playerName;			// player name
	
	
	/// <summary>
	 /// Initializes a new instance of the <see cref="Score"/> class.
	 /// </summary>
	 public Score()
	{
	}


	/// <summary>
	/// Initializes a new instance of the <see cref="Score"/> class.
	/// </summary>
	/// <param name='scoreAmount'>
	/// Score amount.
	/// </param>
	/// <param name='name'>
	/// Name.
	/// </param>
	public Score(int scoreAmount, string name)
	{
		this.scoreAmount = scoreAmount;
		this.playerName = name;
	}
	
	
	/// <summary>
	/// Compares to.
	/// Used for comparing multiple Score objects
	/// @returns 1 for positive, -1 for negative, 0 for equal score amounts
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	int System.IComparable.CompareTo(object obj)
	{
		// The cast throws if obj is not a Score, and a null obj causes an exception.
		Score otherScore = (Score) obj;
		if (this.ScoreAmount < otherScore.ScoreAmount)
		{
			// Returning 1 when this score is lower makes a sort put higher scores first.
			return 1;
		}
		else
		if (this.ScoreAmount == otherScore.ScoreAmount)
		{
			return 0;
		}
		else
		{
			return -1;
		}
		
	}
	
	//--------------------------------------------------------------------------
	// Proper setters
	//

	public int ScoreAmount
	{
		set { scoreAmount = value; }
		get { return scoreAmount; }
	}
	
	public string PlayerName
	{
		set { playerName = value; }
		get { return playerName; }
	}
	
	//--------------------------------------------------------------------------
	

}
