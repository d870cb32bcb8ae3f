/*
 * Moves the bottom edge of the attached RectTransform 400 units lower each second, stretching it
 * downward.
 */
using UnityEngine;

public class SnowingEffect : MonoBehaviour
{
	private RectTransform self;

	private void Awake()
	{
		self = gameObject.GetComponent<RectTransform>();
	}

	void Update()
    {
		self.offsetMin = new Vector2(self.offsetMin.x, self.offsetMin.y - 400 * Time.deltaTime);
	}
}
