/*
 * An empty MonoBehaviour with no fields, methods or behaviour.
 */
using TMPro;
using UnityEngine;

public class SelfCheckLayer : MonoBehaviour
{
}
