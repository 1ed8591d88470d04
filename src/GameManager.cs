/*
 * Holds the scene's single instance, set in Awake and returned by GetInst.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	static GameManager inst;

	void Awake()
	{
		inst = this;
	}

    void Start() {

    }

    void Update() {

    }

	public static GameManager GetInst()
	{
		return inst;
	}

}
