/*
 * Carries a configuration operation's kind, state and item progress to event handlers.
 * ErrorMessage starts empty in both constructors.
 */
using System;

namespace GalroRa.WRTUDevice.Helpers
{
    public class CfgOpProgressEventArgs : EventArgs
    {
        public ConfigOperation Operation { get; set; }
        public OperationState State { get; set; }
        public int TotalItems { get; set; }
        public int CurrentItem { get; set; }
        public string ErrorMessage { get; set; }

        public CfgOpProgressEventArgs(ConfigOperation operation, OperationState state)
        {
            this.Operation = operation;
            this.State = state;
            // Sets both counts to 1, so progress reads as item 1 of 1.
            this.TotalItems = this.CurrentItem = 1;
            this.ErrorMessage = "";
        }

        public CfgOpProgressEventArgs(ConfigOperation operation, OperationState state, int totalItems, int currentItem)
        {
            this.Operation = operation;
            this.State = state;
            // Counts are stored as given, with no check that currentItem lies within totalItems.
            this.TotalItems = totalItems;
            this.CurrentItem = currentItem;
            this.ErrorMessage = "";
        }
    }
}
