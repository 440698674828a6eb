using System;

namespace ExpressionBlendAddin
{
    /// <summary>
    /// Carries one progress value from the converter's progress event to listeners of the
    /// importer's Progress event.
    /// </summary>
    internal class SwfImportProgressEventArgs : EventArgs
    {
        readonly double progress;

        internal SwfImportProgressEventArgs(double progress)
        {
            this.progress = progress;
        }

        public double Progress
        {
            get
            {
                return progress;
            }
        }
    }
}
