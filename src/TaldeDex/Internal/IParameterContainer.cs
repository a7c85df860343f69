using System.Collections.Generic;

namespace TaldeDex.Internal
{
    /// <summary>
    /// Remote settings: the values of one subset, or all of them.
    /// </summary>
    public interface IParameterContainer
    {
        Dictionary<string, object> GetValues(string subset = null);
    }
}
