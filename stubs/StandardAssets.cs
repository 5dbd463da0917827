// Stand-in for Unity's standard-asset FPSInputController: the scripts only switch it on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour { }
