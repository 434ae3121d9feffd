// Stand-in for Photon PUN, which no registry serves: no network, so the scene sets ownership.
namespace Photon.Pun
{
	public static class PhotonNetwork
	{
		public static bool OfflineMode;
	}

	public class PhotonView : UnityEngine.MonoBehaviour
	{
		public bool IsMine;
	}
}
