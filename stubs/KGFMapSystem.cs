// Stand-in for the KGF map asset: the map is only turned on and off through enabled.
public class KGFMapSystem : UnityEngine.MonoBehaviour { }
