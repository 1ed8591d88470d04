/*
 * Controls one colored piece: SetColor chooses its sprite, SetPosition places it on the same 5×5
 * grid layout and remembers that spot, and SetNear with SetTargetPosition picks a destination one
 * cell away. Move is then called repeatedly until it reports arrival.
 */
using UnityEngine;

public class e_color : MonoBehaviour
{

	public Sprite[] img;
	ENear near = ENear.None;
	int level;
	Vector3 position;
	Vector3 targetPos;
	const float moveSpeed = 7.0f;

    void Start() {

    }

    void Update() {

    }

	public void SetColor( int data )
	{
		// The plain value and the matching EBolck member choose the same sprite, and any other
		// value leaves it unchanged.
		switch ( data )
		{
			case 1: case (int)EBolck.Red: GetComponent<SpriteRenderer>().sprite = img[0]; break;
			case 2: case (int)EBolck.Green: GetComponent<SpriteRenderer>().sprite = img[1]; break;
			case 3: case (int)EBolck.Yellow: GetComponent<SpriteRenderer>().sprite = img[2]; break;
			case 4: case (int)EBolck.Purple: GetComponent<SpriteRenderer>().sprite = img[3]; break;
			case 5: case (int)EBolck.Orenge: GetComponent<SpriteRenderer>().sprite = img[4]; break;
			case 6: case (int)EBolck.Blue: GetComponent<SpriteRenderer>().sprite = img[5]; break;
			case 7: case (int)EBolck.Pink: GetComponent<SpriteRenderer>().sprite = img[6]; break;
		}
	}

	public void SetPosition(int i)
	{
		SetPosition( i % 5, i / 5);
	}

	public void SetPosition( int xIndex, int yIndex)
	{
		float x, y;
		float z = 180.0f;

		if (xIndex == 0) { x = -35.0f; }
		else if (xIndex == 1) { x = -17.5f; }
		else if (xIndex == 2) { x = 0.0f; }
		else if (xIndex == 3) { x = 17.5f; }
		else { x = 35.0f; }

		if (yIndex == 0) { y = -35.0f; }
		else if (yIndex == 1) { y = -17.5f; }
		else if (yIndex == 2) { y = 0.0f; }
		else if (yIndex == 3) { y = 17.5f; }
		else { y = 35.0f; }

		transform.position = new Vector3(x, y, z);
		// Kept separately because Move changes transform.position, while targets are computed from
		// this stored spot.
		position = new Vector3(x, y, z);
	}

	public Vector3 GetPosition()
	{
		return position;
	}

	public void SetNear( ENear _near )
	{
		near = _near;
		if ( _near == ENear.None ) { Debug.Log("ENear.None"); }
	}

	public void SetLevel( int _level )
	{
		level = _level;
	}

	public ENear GetNear()
	{
		return near;
	}

	public int GetLevel()
	{
		return level;
	}

	public void SetTargetPosition()
	{
		// Each side shifts the target one 17.5-unit cell the opposite way. For None, targetPos
		// keeps its earlier value, so call SetPosition and SetNear first.
		switch( near )
		{
			case ENear.Left: targetPos = position + new Vector3( 17.5f, 0.0f, 0.0f); break;
			case ENear.Right: targetPos = position + new Vector3(-17.5f, 0.0f, 0.0f); break;
			case ENear.Top: targetPos = position + new Vector3( 0.0f,-17.5f, 0.0f); break;
			case ENear.Bottom: targetPos = position + new Vector3( 0.0f, 17.5f, 0.0f); break;
			case ENear.Centor: targetPos = position; break;
		}
	}

	public bool Move()
	{
		transform.position = Vector3.Lerp( transform.position, targetPos, moveSpeed * Time.deltaTime);
		// Snaps once within 5 units (25 squared), since Lerp alone only approaches the target.
		if ((transform.position - targetPos).sqrMagnitude <= 25.0f)
		{
			transform.position = targetPos;
			return true;
		}

		return false;
	}

}
