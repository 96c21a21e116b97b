using UnityEngine;

/// <summary>
/// Mana dropped in battle: flies from where it dropped to the player's avatar over arriveTime
/// seconds and gives its mana on arrival. Eraser gives the mana at once and ends the flight.
/// </summary>
public class MpSoul : MonoBehaviour
{
	public float	arriveTime		=	0.5f;

	private Avatar	target			=	null;
	private int		mp				=	0;
	private bool	moveFlag		=	false;
	private float	arriveTimeAcc	=	0;
	private Vector3	startPosition	=	Vector3.zero;

	public void MoveTo( Avatar i_target, int i_iMp )
	{
		target			=	i_target;
		mp				=	i_iMp;
		arriveTimeAcc	=	0;
		startPosition	=	transform.position;
		moveFlag		=	true;
	}

	void Update()
	{
		if( !moveFlag )
			return;

		// The target can go away mid-flight (scene end): the mana is then lost.
		if( null == target )
		{
			moveFlag = false;
			Destroy( gameObject );
			return;
		}

		arriveTimeAcc	+=	Time.deltaTime;
		float factor	=	( arriveTime > 0 ) ? Mathf.Clamp01( arriveTimeAcc / arriveTime ) : 1f;
		transform.position = Vector3.Lerp( startPosition, target.transform.position, factor );

		if( factor >= 1f )
		{
			Credit();
			Destroy( gameObject );
		}
	}

	/// <summary>
	/// Gives the mana still in flight and removes the soul, so a cut-scene keeps the pickup.
	/// </summary>
	public void Eraser()
	{
		if( moveFlag )
		{
			Credit();
		}
		Destroy( gameObject );
	}

	private void Credit()
	{
		moveFlag = false;
		if( null == target || null == target.formula )
			return;

		target.formula.mp += mp;
	}
}
