/*
 * An empty component type that adds nothing to MonoBehaviour.
 */
using UnityEngine;

public class ActionBankButton : MonoBehaviour
{
}
