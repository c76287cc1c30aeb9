/*
 * Spins every wheel about each local axis whose flag is set; the flags combine, so several axes
 * can apply in the same frame.
 */
using UnityEngine;

public class wheelRotate : MonoBehaviour
{
	public Transform[] Wheels;

	public bool X;

	public bool Y;

	public bool Z;

	public float speed = 4f;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.X)
		{
			for (int i = 0; i < this.Wheels.Length; i++)
			{
				// The rate is 100 degrees per second times speed, which is 400 with the default of
				// 4.
				this.Wheels[i].transform.Rotate(new Vector3(100f, 0f, 0f) * Time.deltaTime * this.speed);
			}
		}
		if (this.Y)
		{
			for (int j = 0; j < this.Wheels.Length; j++)
			{
				this.Wheels[j].transform.Rotate(new Vector3(0f, 100f, 0f) * Time.deltaTime * this.speed);
			}
		}
		if (this.Z)
		{
			for (int k = 0; k < this.Wheels.Length; k++)
			{
				this.Wheels[k].transform.Rotate(new Vector3(0f, 0f, 100f) * Time.deltaTime * this.speed);
			}
		}
	}
}
