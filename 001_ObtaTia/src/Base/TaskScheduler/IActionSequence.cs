using System.Collections.Generic;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Represents a sequence of Actions
    /// </summary>
    public interface IActionSequence
    {
        /// <summary>
        /// Executes actions in sequence.
        /// </summary>
        void Execute();

        /// <summary>
        /// List of Actions to execute
        /// </summary>
        List<object> Actions { get; }
    }
}
