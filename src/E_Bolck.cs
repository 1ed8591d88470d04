/*
 * Shows one board piece: SetData picks its sprite, SetIndex places it on a 5×5 grid, and after
 * SetAction each Update shrinks it until the object is destroyed.
 */
using UnityEngine;

public class E_Bolck : MonoBehaviour
{

	public Sprite[] img;

	/// <summary>
	/// Stays false until SetAction is called, so Update does nothing before then.
	/// </summary>
	bool action;

	 float fadeoutSpeed = 10;

	Vector3 minScale
	{

		get
		{
			return new Vector3(0.1f, 0.1f, 1);
		}

	}

	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update()
	{
		if ( ! action )
		{
			return;
		}
		Process();
	}

	void Process()
	{
		// Vector3.Lerp clamps t to 1. At 60 fps t is about 0.17, so the x scale goes 1, 0.85,
		// 0.725, 0.62, 0.53 and then 0.46, which is below 0.5 and triggers the snap.
		transform.localScale = Vector3.Lerp(transform.localScale, minScale, fadeoutSpeed * Time.deltaTime);
		if ( transform.localScale.x <= 0.5f)
		{
			transform.localScale = minScale;
		}
		// Exact Equals holds only after the snap above, so the object is destroyed on the same
		// frame it snaps.
		if ( transform.localScale.Equals(minScale))
		{
			Destroy(gameObject);
		}
	}

	public void SetData( int data)
	{
		// Values outside 1 to 7 leave the sprite unchanged, and img needs at least seven entries.
		switch ( data)
		{
			case 1 : GetComponent<SpriteRenderer>().sprite = img[0]; break;
			case 2 : GetComponent<SpriteRenderer>().sprite = img[1]; break;
			case 3 : GetComponent<SpriteRenderer>().sprite = img[2]; break;
			case 4 : GetComponent<SpriteRenderer>().sprite = img[3]; break;
			case 5 : GetComponent<SpriteRenderer>().sprite = img[4]; break;
			case 6 : GetComponent<SpriteRenderer>().sprite = img[5]; break;
			case 7 : GetComponent<SpriteRenderer>().sprite = img[6]; break;
		}

	}

	public void SetIndex(int index)
	{
		transform.position = GetPosition(index);
	}

	public void SetAction()
	{
		action = true;
	}

	Vector3 GetPosition(int index)
	{

		// Index runs row by row, five per row. Index 7 gives column 2 and row 1, so x is 0 and y
		// is -17.5. Rows past 4 fall into the last branch.
		int index_x = index % 5;
		int index_y = index / 5;

		float x, y;
		float z = 180.0f;

		if (index_x == 0) { x = -35.0f; }
		else if (index_x == 1) { x = -17.5f; }
		else if (index_x == 2) { x = 0.0f; }
		else if (index_x == 3) { x = 17.5f; }
		else { x = 35.0f; }

		if (index_y == 0) { y = -35.0f; }
		else if (index_y == 1) { y = -17.5f; }
		else if (index_y == 2) { y = 0.0f; }
		else if (index_y == 3) { y = 17.5f; }
		else { y = 35.0f; }

		return new Vector3(x, y, z);
	}

}
