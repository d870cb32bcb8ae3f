/*
 * Deactivates any object tagged "Trees" that enters this object's 2D trigger.
 */
using UnityEngine;

public class CutTrees : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Trees")
		{
			collision.gameObject.SetActive(false);
			Debug.Log("asd");
		}
	}
}
