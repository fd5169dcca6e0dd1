using UnityEngine;

// One alert box of the side alert panel, shown while its alert holds.
public class SideAlertBox : MonoBehaviour
{
}
