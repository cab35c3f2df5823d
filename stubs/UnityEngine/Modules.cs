// Stand-in for the Unity modules that the scripts import: UnityEngine.UI, .EventSystems, .AI,
// .SceneManagement and .SocialPlatforms.Impl. Not Unity; only the members that are called.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = string.Empty; }
	public class Image : MonoBehaviour { public Color color; }
	public class Button : MonoBehaviour { public bool interactable = true; }
	public class CanvasScaler : MonoBehaviour { public Vector2 referenceResolution = new Vector2(800, 600); }
}

namespace UnityEngine.EventSystems
{
	/// <summary>What the event system hands to a pointer handler; the host fills it.</summary>
	public class PointerEventData { public GameObject lastPress; }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.AI
{
	/// <summary>
	/// No mesh and no obstacles: each fixed step, while enabled with a destination, it moves the
	/// object straight toward it at speed, stopping at stoppingDistance.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updateRotation = true;
		public bool updatePosition = true;
		Vector3? mDestination;

		public bool SetDestination(Vector3 target) { mDestination = target; return true; }

		void FixedUpdate()
		{
			if (mDestination == null)
				return;
			Vector3 to = mDestination.Value - transform.position;
			float distance = to.magnitude;
			if (distance <= stoppingDistance)
				return;
			if (updateRotation && new Vector3(to.x, 0, to.z).sqrMagnitude > 1e-6f)
				transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
			if (updatePosition)
				transform.position += to.normalized * System.MathF.Min(speed * Time.fixedDeltaTime, distance - stoppingDistance);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	/// <summary>Scenes are assets and are not written: a load only records the name.</summary>
	public static class SceneManager
	{
		public static string lastLoadedScene;
		public static void LoadScene(string sceneName, LoadSceneMode mode) { lastLoadedScene = sceneName; }
	}
}

namespace UnityEngine.SocialPlatforms.Impl { internal class Namespace { } }
