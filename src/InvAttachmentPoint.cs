using UnityEngine;

/// <summary>
/// Slot where the actual instantiated object will be placed in.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Instantiate the attachment.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again returns the current child without making a new one.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				var trans = transform;

				mChild = Instantiate(mPrefab, trans.position, trans.rotation) as GameObject;

				var ct = mChild.transform;
				// Parenting keeps the world pose, so local values are reset to put the child
				// exactly on this point.
				ct.parent = trans;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
