using UnityEngine;

/// <summary>
/// Shows the rewarded-video button only while an ad is ready and pulses its scale.
/// </summary>
public class Video_Ad_Button_Blink : MonoBehaviour {

	public Video_Ad_Store VAS;
	public bool Should_Show;
	public Transform Button_Ad;
	public float Max_Scale,Interval,Speed;
	Vector3 Target_Scale;
	// Use this for initialization
	void Start ()
	{
		Target_Scale=Vector3.one;
		Should_Show=true;
		Invoke("Change_Target",Interval);
	}
	/// <summary>
	/// Flips the target between scale 1 and Max_Scale every Interval seconds.
	/// </summary>
	void Change_Target()
	{
		if (Target_Scale==Vector3.one)
		{
			Target_Scale=Vector3.one*Max_Scale;
		}
		else
		{
			Target_Scale=Vector3.one;
		}
		Invoke("Change_Target",Interval);
	}
	void Enable_Button()
	{
		Button_Ad.gameObject.SetActive(true);
	}
	void Disable_Button()
	{
		Button_Ad.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update ()
	{
		if (Should_Show)
		{
			if (VAS.IsVideoReady)
			{
				Enable_Button();
				// The lerp factor scales with frame time, so the button eases toward the target
				// instead of snapping.
				Button_Ad.localScale=Vector3.Lerp(Button_Ad.localScale,Target_Scale,Speed*Time.deltaTime);
			}
			else
			{
				Disable_Button();
			}
		}
		else
		{
			Disable_Button();
		}
	}
}
