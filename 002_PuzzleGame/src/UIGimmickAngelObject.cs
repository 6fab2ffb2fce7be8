/*
 * Drives a gimmick angel through three sprites: moving, firing and exiting. Init shows only the
 * moving sprite. Fire swaps to the firing sprite and starts FireArrow, which waits for the firing
 * sprite's name to change, slides the sprite toward the target, plays a sound and shows the exit
 * sprite. Callers can poll IsFire, IsFireFinished and IsExitFinished to follow these stages.
 */
using UnityEngine;
using System.Collections;

public class UIGimmickAngelObject : UIBase
{
	[SerializeField]
	[ObjectSetAttribute("gimmick_30_angel_move")]
	private UISprite spriteAngelMove;
	[SerializeField]
	[ObjectSetAttribute("gimmick_30_angel_firing")]
	private UISprite spriteAngelFiring;
	[SerializeField]
	[ObjectSetAttribute("gimmick_30_angel_exit")]
	private UISprite spriteAngelExit;
	[SerializeField]
	[ObjectSetAttribute("gimmick_30_angel_firing_arrow")]
	private UISprite spriteArrow;
	[SerializeField]
	[ObjectSetAttribute("gimmick_30_offset")]
	private Transform transOffset;

	public Vector3 ArrowWorldPosition { get { return spriteArrow.transform.position; } }

	public bool IsExitFinished
	{
		get {
			if (spriteAngelExit == null) {
				return true;
			}

			GameObject exitObj = spriteAngelExit.gameObject;
			// Until Fire's coroutine activates the exit sprite this reports not finished, while a
			// missing sprite or tween counts as finished.
			if (exitObj.activeSelf == false) {
				return false;
			}

			TweenPosition exitTween = exitObj.GetComponent<TweenPosition>();
			if (exitTween == null) {
				return true;
			}

			return exitTween.tweenFactor >= 1f;
		}
	}

	public bool IsFire { get; private set; }

	public bool IsFireFinished
	{
		get {
			TweenPosition iTween = spriteAngelFiring.GetComponent<TweenPosition>();
			if (iTween == null) {
				return false;
			}
			// With no tween yet, which is the case until FireArrow starts one, this is false;
			// after that it is true once the tween reaches its end.
			return iTween.tweenFactor >= 1f;
		}
	}

	public void Init ()
	{
		SetActive(spriteAngelMove.gameObject, true);
		SetActive(spriteAngelFiring.gameObject, false);
		SetActive(spriteAngelExit.gameObject, false);
	}

	public void Fire (Vector3 targetPosInWorld, float duration)
	{
		SetActive(spriteAngelMove.gameObject, false);
		SetActive(spriteAngelFiring.gameObject, true);

		StartCoroutine(FireArrow(targetPosInWorld, duration));
	}

	private IEnumerator FireArrow (Vector3 targetPosInWorld, float duration)
	{
		if (spriteAngelFiring == null) {
			yield break;
		}

		// Waits a frame at a time while the firing sprite still has this name.
		while (spriteAngelFiring.spriteName == "gimmick_30_angel_firing00") {
			yield return null;
		}

		if (spriteArrow == null) {
			yield break;
		}

		IsFire = true;

		// Only the horizontal target is used: y is pinned to the sprite's own height, and the
		// point is converted to parent-local space for the tween.
		targetPosInWorld.y = spriteAngelFiring.transform.position.y;
		TweenPosition.Begin(spriteAngelFiring.gameObject, duration
		                    , spriteAngelFiring.transform.parent.InverseTransformPoint(targetPosInWorld));
		SystemRoot.SoundManagerScript.SePlay(SoundManager.eSe.ANGEL_ARROW, 1);

		// The firing sprite is hidden by disabling its UISprite, while its GameObject and tween
		// stay active.
		spriteAngelFiring.enabled = false;

		SetActive(spriteAngelExit.gameObject, true);

		yield break;
	}

	public void SetOffset (Vector3 ofs)
	{
		if (transOffset == null) {
			return;
		}
		transOffset.localPosition = ofs;
	}

	public void FixInScreen (float left, float right)
	{
		if (spriteAngelMove == null) {
			return;
		}

		// If the moving sprite's left edge is past left, the whole object shifts right by the gap,
		// e.g. xmin 90 with left 100 gives +10; otherwise a right-side overflow shifts it left.
		Vector3[] corners = spriteAngelMove.worldCorners;
		float xmin = Mathf.Min(corners[0].x, corners[2].x);
		float xmax = Mathf.Max(corners[0].x, corners[2].x);
		if (xmin < left) {
			Vector3 move = transform.position;
			move.x += left - xmin;
			transform.position = move;
		}
		else if (xmax > right) {
			Vector3 move = transform.position;
			move.x += right - xmax;
			transform.position = move;
		}
	}

	public void SetArrowVisible (bool flag)
	{
		SetActive(spriteArrow.gameObject, flag);
	}
}
