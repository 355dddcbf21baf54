/*
 * Component with a single inspector field, the reparentTarget Transform.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Drag and Drop Container")]
public class UIDragDropContainer : MonoBehaviour
{
	public Transform reparentTarget;
}
