// Stand-in for the Igaworks Java-side proxy of a live-ops popup listener: it only holds the listener.
public class AJPLiveOpsPopupUnityEventListener
{
	public readonly IgawLiveOpsPopupUnityEventListener listener;

	public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener)
	{
		this.listener = listener;
	}
}
