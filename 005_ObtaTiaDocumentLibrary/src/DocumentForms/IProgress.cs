/*
 * Receives progress reports as an integer message with sender and data.
 */
using System;

namespace ObtaTia.DocumentLibrary.DocumentForms
{
    public interface IProgress {

        void NotifyProgress(int message, object sender, object data);
    }

}
