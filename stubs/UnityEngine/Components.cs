// Stand-in of the game engine: camera, GUI, renderers, animator, sound and the social platform.
// Nothing is drawn or played: what the player would see or hear is state, or a line in the log.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
		/// <summary>
		/// Always maps as an unrotated orthographic camera, whereas Unity also applies the camera's
		/// rotation and, for a perspective camera, its projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = orthographicSize * 2 / Screen.height;
			var eye = transform.position;
			return new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z + position.z);
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public bool HitTest(Vector3 screenPosition) {
			var inset = pixelInset;
			inset.x += transform.position.x * Screen.width;
			inset.y += transform.position.y * Screen.height;
			return inset.Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}

	public class GUISkin : Object { }

	public static class GUI {
		public static GUISkin skin;
		public static bool Button(Rect position, string text) {
			// True on any release inside the rectangle, even if the press began elsewhere, whereas
			// Unity's button also needs the press to start on it.
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Host.mousePosition.x, Screen.height - Host.mousePosition.y));
		}
	}

	public class Material : Object { }

	public class Renderer : Behaviour { }

	public class TrailRenderer : Renderer {
		public float time;
	}

	public class LineRenderer : Renderer {
		public Material material;
		public Color startColor, endColor;
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[0];
		public void SetColors(Color start, Color end) {
			startColor = start;
			endColor = end;
		}
		public void SetWidth(float start, float end) {
			startWidth = start;
			endWidth = end;
		}
		public void SetVertexCount(int count) {
			Array.Resize(ref positions, count);
		}
		public void SetPosition(int index, Vector3 position) {
			if (index < positions.Length) {
				positions[index] = position;
			}
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) {
			bools[name] = value;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public void Play() {
			Debug.Log("Play " + clip?.name);
		}
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Debug.Log("Play " + clip?.name + " at " + position);
		}
	}

	public static class Social {
		public static ISocialPlatform Active = new Local();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		// The engine's own platform: its user is never signed in, so nothing is reported.
		internal class Local : ISocialPlatform, ILocalUser {
			public ILocalUser localUser => this;
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) {
				callback(false);
			}
			public void ReportScore(long score, string board, Action<bool> callback) {
				callback(false);
			}
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
				callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}
