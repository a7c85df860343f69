/*
 * Unity component whose only member, the public OnFolderClick handler, does nothing.
 */
using UnityEngine;

namespace TaldeDex.Internal
{
public class GDParamFolder : MonoBehaviour 
{
    public void OnFolderClick()
    {
    }
}
}
