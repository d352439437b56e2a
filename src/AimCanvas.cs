/*
 * Drives a radial aim indicator. Each frame it sizes the image to the gun line's circle scale.
 * While the player is aiming, it turns the gun's z rotation into a partial fill drawn from the
 * side the player faces, then places the image above the gun.
 */
using UnityEngine;
using UnityEngine.UI;

public class AimCanvas : MonoBehaviour {

	public Image aimImage;
	public static AimCanvas instance;
	public float yOffset =1f;

	void Awake(){
		instance = this;
	}

	void Update () {

		Vector3 localScale = aimImage.transform.localScale;
		localScale.x = GunLine.instance.aimCirlceScale;
		localScale.y = localScale.x;
		aimImage.transform.localScale = localScale;

        if (PlayerStatusHandler.instance.status != PlayerStatusHandler.Status.aiming)
        {
			aimImage.fillAmount = 0;
			return;
        }

		Vector3 gunRotationEuler = PlayerGun.instance.gunTransform.eulerAngles;
		
		// Euler z lies in 0–360, so turn is a fraction of a full circle.
		float turn = gunRotationEuler.z / 360;
		float fillAmount = 0f;

		if (!Character.player.isRightOriented())
        {
			fillAmount = turn;
			aimImage.fillOrigin = (int)Image.Origin360.Right;
			aimImage.fillClockwise = false;
        }else
        {
			// Facing right uses 1 - turn, so 315° fills 0.125 clockwise from the left.
			fillAmount = -(turn - 1);
			aimImage.fillOrigin = (int)Image.Origin360.Left;
			aimImage.fillClockwise = true;
		}

		// A fill of zero or of half a circle or more is skipped, so the image keeps its last fill.
		if(fillAmount > 0 & fillAmount < 0.5f){
			aimImage.fillAmount = fillAmount;
		}

		Vector3 gunPos = PlayerGun.instance.gunTransform.position;
		gunPos.y += yOffset;
		aimImage.transform.position = gunPos;

	}
}
