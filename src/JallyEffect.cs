using UnityEngine;

public class JallyEffect : MonoBehaviour
{
	public float RotateEffectZ;
	public float ScaleEffectX = -0.15f;
	public float ScaleEffectY = 0.2f;
	public float time=3f;
	
	// Use this for initialization
	void Start()
	{
        // Scale targets are offsets from the starting scale, e.g. a 1 by 1 scale ping-pongs to
        // 0.85 by 1.2.
        iTween.ScaleTo(gameObject, iTween.Hash("x", gameObject.transform.localScale.x + ScaleEffectX, "y", gameObject.transform.localScale.y + ScaleEffectY, "time", time, "easeType", iTween.EaseType.easeInOutBounce,"looptype",iTween.LoopType.pingPong));
	
		// The target angle is the starting z rotation plus RotateEffectZ.
		iTween.RotateTo(gameObject, iTween.Hash("z",gameObject.transform.eulerAngles.z + RotateEffectZ,"time",time,"easeType",iTween.EaseType.easeInOutBack,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
}
