using UnityEngine;

namespace TaldeDex
{
    /// <summary>
    /// Gives the game design params of its object's components another name than the default.
    /// </summary>
    public class GameDesignParamOverride : MonoBehaviour
    {
        public string nameOverride;
    }
}
