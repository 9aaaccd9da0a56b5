/*
 * Sweeps a shine across a UI Image by driving shader properties on a per-instance material copy,
 * which is restored and destroyed on disable. Every pulseTime seconds Update resets the sweep and
 * pushes width, tan and fade distance; between resets, _Offset moves down from _offset while the
 * swept amount stays at or below 2.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class BlingEffect : MonoBehaviour {
	
	public Vector2 scrollPerSecond = new Vector2(5, 0);
	public float pulseTime = 2;
	public bool uniqueMaterial = true;

	private Material mOriginal;
	private Material mCopy;
	private Vector2 val = Vector2.zero;
	private float time;
	private Image mSprite;
	
    public float _offset=1.0f;
	public float _width = 0.2f;
	public float _tan=1.5f;
	public float _fadeDis  = 3;

	Matrix4x4 m_Matrix;

    Material m_Mat;
    void OnEnable ()
	{
		mSprite = GetComponent<Image>();
		mOriginal = mSprite.material;


		if (uniqueMaterial && mSprite.material != null)
		{
			mCopy = new Material(mOriginal);
			mCopy.name = "Copy of " +mOriginal.name;
			mCopy.hideFlags = HideFlags.DontSave;
			mSprite.material = mCopy;
		}
		// Starting far above pulseTime makes the first Update reset and push the static properties
		// at once.
		time = 1000f;
    }

    void OnDisable ()
    {
		if (mCopy != null)
		{
			mSprite.material = mOriginal;
			
			if (Application.isEditor) DestroyImmediate(mCopy);
			else Destroy(mCopy);
			mCopy = null;
		}
		mOriginal = null;
	}

    void Update ()
	{
		time += Time.deltaTime;
		if(time >= pulseTime)
		{
			time = 0;
			val = Vector2.zero;
			
			Material m = (mCopy != null) ? mCopy : mOriginal;
			m.SetFloat("_Width", _width); 
			m.SetFloat("_Tan", _tan); 
			m.SetFloat("_FadeDis", _fadeDis); 
			return;
		}
		
		val += Time.deltaTime * scrollPerSecond;
		// With the defaults (5 per second, offset 1), val.x passes 2 after 0.4 s with _Offset near
		// -1, and the shine then holds until the next pulse.
		if(val.x <=2)
		{
			
			Material m = (mCopy != null) ? mCopy : mOriginal;
			if (m)
			{
				m.SetFloat( "_Offset", _offset - val.x);
			}
		}
	}
    
}
