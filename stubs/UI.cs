// Stand-in for Unity's UI package: a Text and a Button show their changes on standard output.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string value = "";
		public string text { get => value; set => Engine.Set(ref this.value, value, name + " text " + value); }
	}

	public class Button : Behaviour
	{
		bool on = true;
		public bool interactable { get => on; set => Engine.Set(ref on, value, name + (value ? " button on" : " button off")); }
	}
}
