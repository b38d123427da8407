// Stand-in for the LeanTween tweening library: moves an object's local x linearly over the
// engine's frames. Not LeanTween's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	internal class Tween { public GameObject target; public float from,to,time,elapsed; }
	internal static readonly List<Tween> tweens=new List<Tween>();

	public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => t.target==gameObject); }
	public static void moveLocalX(GameObject gameObject,float to,float time)
	{
		tweens.Add(new Tween { target=gameObject,from=gameObject.transform.localPosition.x,to=to,time=time });
	}
	internal static void Tick()
	{
		foreach (Tween t in tweens.ToArray())
		{
			t.elapsed+=Time.deltaTime;
			float done=Math.Min(1,t.elapsed/t.time);
			t.target.transform.localPosition.x=t.from+(t.to-t.from)*done;
			if (done>=1) tweens.Remove(t);
		}
	}
}
