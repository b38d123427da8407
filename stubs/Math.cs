// Stand-in for Unity's math types (UnityEngine): Vector3, Quaternion and Random, with only the
// members that the game's scripts and the host call. Not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x,y,z;
		public Vector3(float x,float y,float z) { this.x=x; this.y=y; this.z=z; }
		public static Vector3 one { get { return new Vector3(1,1,1); } }
		public static Vector3 operator *(Vector3 a,float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 operator +(Vector3 a,Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator -(Vector3 a,Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static bool operator ==(Vector3 a,Vector3 b) { return a.x==b.x && a.y==b.y && a.z==b.z; }
		public static bool operator !=(Vector3 a,Vector3 b) { return !(a==b); }
		public override bool Equals(object other) { return other is Vector3 v && this==v; }
		public override int GetHashCode() { return HashCode.Combine(x,y,z); }
		/// <summary>From a to b by t, clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a,Vector3 b,float t) { return a+(b-a)*Math.Clamp(t,0,1); }
		public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public struct Quaternion
	{
		public float x,y,z,w;
		public Quaternion(float x,float y,float z,float w) { this.x=x; this.y=y; this.z=z; this.w=w; }
		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }
		/// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
		public static Quaternion Euler(float x,float y,float z) { return Axis(0,1,0,y)*Axis(1,0,0,x)*Axis(0,0,1,z); }
		static Quaternion Axis(float ax,float ay,float az,float degrees)
		{
			float s=(float)Math.Sin(degrees*Math.PI/360);
			return new Quaternion(ax*s,ay*s,az*s,(float)Math.Cos(degrees*Math.PI/360));
		}
		public static Quaternion operator *(Quaternion a,Quaternion b)
		{
			return new Quaternion(a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,
				a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
				a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w,
				a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}
		public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2}, {w:F2})"; }
	}

	public static class Random
	{
		static readonly System.Random random=new System.Random();
		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min,int max) { return random.Next(min,max); }
	}
}
