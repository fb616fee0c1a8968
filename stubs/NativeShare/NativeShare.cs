// Stand-in for the NativeShare plug-in component: the game only checks that it is on the object;
// the sharing itself goes through the VoxelBusters stand-in.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
}
