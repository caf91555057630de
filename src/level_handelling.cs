using UnityEngine;

namespace n_level_handelling
{
	/// <summary>
	/// Holds the level's targets. Their count is the total that player.bottleCounter counts down.
	/// </summary>
	public class level_handelling : MonoBehaviour {

		public static int totSoldiers;
		public GameObject[] targets;

		void Start () {
			totSoldiers = targets.Length;
		}
	}
}
