/*
 * Keeps one shared game state reachable through GetInst: a 25-cell board stored row by row, the
 * current and best score, the diamond count and two item prices. Changes to score, best score and
 * diamonds are written through SaveData at once and pushed to text labels found through
 * GameObjectManager. Awake must run before other objects use GetInst, and Start then loads the
 * saved best score and diamonds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameData : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so GetInst returns null before that, and the last instance to awake replaces
	/// any earlier one.
	/// </summary>
	static GameData inst;

	bool soundOn = true;

	int[] data = new int[25];
	int maxData = 2;

	int point = 0;
	int pointCount = 0;

	int score;
	int maxScore;

	int diamond;
	int nowDiamond;

	int deletePrice = defaultDeletePrice;
	int boompPrice = defaultBoompPrice;
	const int defaultDeletePrice = 25;
	const int defaultBoompPrice = 100;

	GameObject scoreObj;
	GameObject maxScoreObj1, maxScoreObj2;

	void Awake()
	{
		inst = this;
		ResetData();
		ResetMaxData();
	}

	void Start()
	{
		maxScore = SaveData.GetInst().LoadBestScore();
		ResetScore();
		SetScore(score);
		SetMaxScore(maxScore);

		diamond = SaveData.GetInst().LoadDiamond();
		SetDiamond(diamond);
		// Set one below the real count so the first ProcessDiamond sees a difference and draws the
		// label.
		nowDiamond = diamond - 1;
	}

	void Update()
	{
		ProcessDiamond();
	}

	public static GameData GetInst()
	{
		return inst;
	}

	public bool GetSoundOn()
	{
		return soundOn;
	}

	public void SetSoundOn( bool _on )
	{
		soundOn = _on;
	}

	// set--------------------------------------------------------------------

	public void ResetData()
	{
		for ( int i = 0; i < 25; ++i)
		{
			data[i] = 0;
		}
	}

	public void ResetMaxData()
	{
		maxData = 2;
	}

	public void ResetScore()
	{
		SetScore(0);
	}

	public void ResetPoint()
	{
		point = 0;
		pointCount = 0;
	}

	public void SetData( int x, int y, int dataIndex )
	{
		// Cell (x, y) is stored at x + y*5, so (2, 3) is slot 17, and the array throws for slots
		// outside 0 to 24.
		data[x + y * 5] = dataIndex;
	}

	public void SetData( int i, int dataIndex )
	{
		data[i] = dataIndex;
	}

	public int GetData( int x, int y )
	{
		return data[ x + y * 5 ];
	}

	public int GetData( int i )
	{
		return data[i];
	}

	public int GetMaxData()
	{
		return maxData;
	}

	public void SetMaxData( int _maxData )
	{
		maxData = _maxData;
	}

	// score----------------------------------------------

	public void SetScore( int _score )
	{
		score = _score;

		// The label is fetched lazily on first use, so GameObjectManager must exist by then.
		if( scoreObj == null )
		{
			scoreObj = GameObjectManager.GetInst().GetScore();
		}
		scoreObj.GetComponent<Text>().text = "" + score ;

		// A tie also rewrites and saves the best score, so a new best is stored as soon as it is
		// reached.
		if ( score >= maxScore )
		{
			SetMaxScore( score );
		}
	}

	public int GetScore()
	{
		return score;
	}

	public void AddScore( int _add )
	{
		SetScore( score + _add );
	}

	public void SetMaxScore( int _maxScore )
	{
		maxScore = _maxScore;
		SaveData.GetInst().SaveBestScore( maxScore );

		if ( maxScoreObj1 == null )
		{
			maxScoreObj1 = GameObjectManager.GetInst().GetBestScore();
		}
		if ( maxScoreObj2 == null )
		{
			maxScoreObj2 = GameObjectManager.GetInst().GetBestScore2();
		}

		maxScoreObj1.GetComponent<Text>().text = "" + maxScore;
		maxScoreObj2.GetComponent<Text>().text = "" + maxScore;
	}

	public int GetMaxScore()
	{
		return maxScore;
	}

	// point--------------------------------------------

	public void AddPoint( int _add )
	{
		point += _add;
	}

	public void AddPointCount()
	{
		pointCount += 1;
	}

	public void SettingScore()
	{
		// Multiplies gathered points by the count, so 12 points over 3 counts adds 36.
		int add = point * pointCount;
		AddScore( add );
	}


	// diamond------------------------------------------

	void SetDiamond( int _diamond )
	{
		diamond = _diamond;
		SaveData.GetInst().SaveDiamond( diamond);
	}

	public void AddDiamond( int _add )
	{
		SetDiamond( diamond + _add);
		GameObjectManager.GetInst().DiamondAddCount(true);
		GameObjectManager.GetInst().GetDiamondAddCount().GetComponent<DiamondAddCount>().SetAction( _add);
	}

	public void SubDiamond( int _sub )
	{
		SetDiamond( diamond - _sub);
	}

	public void SettingDiamond()
	{
		// Uses integer division, so a score of 157 grants 15 diamonds.
		AddDiamond( score / 10 );
	}

	void ProcessDiamond()
	{
		if ( nowDiamond == diamond) { return; }
		if ( nowDiamond < diamond) { nowDiamond += 1; }
		if ( nowDiamond > diamond) { nowDiamond -= 1; }
		// This overwrites the step above, so the label jumps straight to the new count.
		nowDiamond = diamond;

		int count = nowDiamond;
		// Counts above 9999 are shown as +9999.
		if ( count > 9999 ) 
		{
			count = 9999;
			GameObjectManager.GetInst().GetDiamondCount().GetComponent<Text>().text = "+" + count;
			return;
		}
		GameObjectManager.GetInst().GetDiamondCount().GetComponent<Text>().text = "" + count;
	}

	public int GetDiamond()
	{
		return diamond;
	}

	public void ResetDeletePrice()
	{
		deletePrice = defaultDeletePrice;
		DeletePrice.GetInst().SetPrice( GetDeletePrice() );
	}

	public void AddDeletePrice()
	{
		// Doubles on each call: 25, 50, 100, 200.
		deletePrice *= 2;
		DeletePrice.GetInst().SetPrice( GetDeletePrice() );
	}

	public int GetDeletePrice()
	{
		return deletePrice;
	}


	public void ResetBoompPrice()
	{
		boompPrice = defaultBoompPrice;
		BoompPrice.GetInst().SetPrice( GetBoompPrice() );
	}

	public void AddBoompPrice()
	{
		// Grows linearly: 100, 200, 300.
		boompPrice += defaultBoompPrice;
		BoompPrice.GetInst().SetPrice( GetBoompPrice() );
	}

	public int GetBoompPrice()
	{
		return boompPrice;
	}

}
