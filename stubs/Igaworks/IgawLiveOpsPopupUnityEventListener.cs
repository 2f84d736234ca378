// Stand-in for the Igaworks live-ops popup listener that the Android plugin wraps (no callbacks arrive).
public class IgawLiveOpsPopupUnityEventListener
{
}
