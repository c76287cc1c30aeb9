using UnityEngine;

public class Pointer : MonoBehaviour
{
	public Vector3 initPosition;

	public Vector3 finalPosition;

	private Vector3 temp;

	private bool isUp;

	private void Start()
	{
		this.temp = this.finalPosition;
		base.Invoke("ResetPosition", 0.5f);
	}

	private void Update()
	{
		// Moves a deltaTime fraction of the remaining distance each frame. This eases toward temp
		// and never lands exactly on it.
		base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.temp, Time.deltaTime);
	}

	private void ResetPosition()
	{
		// The first flip targets initPosition. After that the target alternates every 0.5 s.
		this.isUp = !this.isUp;
		if (this.isUp)
		{
			this.temp = this.initPosition;
		}
		else
		{
			this.temp = this.finalPosition;
		}
		base.Invoke("ResetPosition", 0.5f);
	}
}
