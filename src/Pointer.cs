using UnityEngine;

public class Pointer : MonoBehaviour
{
	public Vector3 initPosition;

	public Vector3 finalPosition;

	private Vector3 target;

	private bool isUp;

	private void Start()
	{
		this.target = this.finalPosition;
		base.Invoke("ResetPosition", 0.5f);
	}

	private void Update()
	{
		// Moves a deltaTime fraction of the remaining distance each frame. This eases toward target
		// and never lands exactly on it.
		base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.target, Time.deltaTime);
	}

	private void ResetPosition()
	{
		// The first flip targets initPosition. After that the target alternates every 0.5 s.
		this.isUp = !this.isUp;
		if (this.isUp)
		{
			this.target = this.initPosition;
		}
		else
		{
			this.target = this.finalPosition;
		}
		base.Invoke("ResetPosition", 0.5f);
	}
}
