// Stand-in for Unity UI (UnityEngine.UI): the Text, Button and Image components that the menus
// set. Nothing is drawn; each keeps what the scripts set on it.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
		public bool interactable = true;

		/// <summary>
		/// The Image on the button's own object.
		/// </summary>
		public Image image {
			get { return gameObject.GetComponent<Image> () ?? gameObject.AddComponent<Image> (); }
		}
	}
}
