/*
 * A UIBase screen that declares no members of its own.
 */
using UnityEngine;

public class UIMask : UIBase<UIMask>
{
}
