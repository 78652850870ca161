using UnityEngine;

/// <summary>
/// Ground flags of a player, set by the LegGraundCheck of each leg.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public bool LeftOnGraund;
    public bool RightOnGraound;
}
