/*
 * Empty Unity component that declares no fields or methods of its own.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
public class GameDesignOverlay : MonoBehaviour 
{
}
}
