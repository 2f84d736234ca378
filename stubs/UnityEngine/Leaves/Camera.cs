// Stand-in for Unity's Camera: plain pinhole (perspective) maths from its transform and the screen size; nothing renders.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		[SerializeField]
		float m_FieldOfView = 60f;
		[SerializeField]
		float m_NearClipPlane = 0.3f;

		// Vertical field of view in degrees.
		public float fieldOfView
		{
			get => m_FieldOfView;
			set => m_FieldOfView = value;
		}

		public float nearClipPlane
		{
			get => m_NearClipPlane;
			set => m_NearClipPlane = value;
		}

		float aspect => Screen.width > 0 && Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
		float tanHalf => Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);

		// Viewport x, y run 0..1 across the view; z is the distance in front of the camera in world units.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = local.z, d = (z == 0f ? 1e-6f : z) * tanHalf;
			return new Vector3(local.x / (d * aspect) * 0.5f + 0.5f, local.y / d * 0.5f + 0.5f, z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float d = position.z * tanHalf;
			Vector3 local = new Vector3((position.x * 2f - 1f) * d * aspect, (position.y * 2f - 1f) * d, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float w = Screen.width > 0 ? Screen.width : 1f, h = Screen.height > 0 ? Screen.height : 1f;
			return ViewportToWorldPoint(new Vector3(position.x / w, position.y / h, position.z));
		}
	}
}
