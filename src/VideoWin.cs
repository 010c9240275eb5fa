/*
 * Empty behaviour; the attribute makes Unity also attach an AudioSource.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]

public class VideoWin : MonoBehaviour
{
}
