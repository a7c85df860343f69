/*
 * Empty Unity component that declares no fields or methods of its own.
 */
using UnityEngine;
using TaldeDex;

namespace TaldeDex.Internal
{
public class GDParamDefaultVector2Field : MonoBehaviour 
{
}
}
