/*
 * Shared types for reporting configuration work: a state enum for an operation's progress, an enum
 * naming read, clear, write and save operations, and three event handler delegates.
 */
using GalroRa.WRTUDevice.Constants;
using System;

namespace GalroRa.WRTUDevice.Helpers
{
    /// <summary>
    /// Idle is 0, so a default or uninitialized OperationState reads as Idle.
    /// </summary>
    public enum OperationState
    {
        Idle = 0,
        InProgress = 1,
        Completed = 2,
        Failed = 3,
        Skipped = 4
    }
    /// <summary>
    /// Members have no explicit values, so they number from 0 in declaration order; for example,
    /// ReadHardwareId is 0 and ReadFirmwareVersion is 1. Inserting or reordering a member shifts
    /// the number of every member after it, which changes any stored or compared numeric value.
    /// </summary>
    public enum ConfigOperation
    {
        ReadHardwareId,
        ReadFirmwareVersion,
        ReadDeviceInfo,
        ReadDataPushingConfig,
        ReadSmtpConfig,
        ReadFeatures,
        ReadContacts,
        ReadMessages,
        ReadVMapList,
        ReadBitMapList,
        ReadTags,
        ReadLcdConfig,
        ReadApnConfig,
        ReadUart1Config,
        ReadRS485Config,
        ReadDOStateConfig,
        ReadDOControlByTag,
        ReadUserExpressionList,
        SetDefaults,
        ClearContacts,
        ClearMessages,
        ClearTags,
        ClearVMap,
        DeleteAllUserExpressions,
        // Write Operations
        WriteSmtpConfig,
        WriteDeviceInfo,
        WriteDataPushingConfig,
        WriteFeatures,
        WriteRS485Config,
        WriteUart1Config,
        WriteApnConfig,
        WriteLcdConfig,
        WriteDOStateConfig,
        WriteDOControlByTag,
        WriteContacts,
        WriteMessages,
        WriteVMapItems,
        WriteTags,
        WriteBitMapItems,
        WriteUserExpressions,

        SaveCounters
    }

    public delegate void AddMessageEventHandler(object sender, AddMessageEventArgs e);
    public delegate void ProgressUpdatedEventHandler(object sender, ProgressUpdatedEventArgs e);
    /// <summary>
    /// The handler takes plain EventArgs, so subscribers receive no payload beyond the sender.
    /// </summary>
    public delegate void DataChangedEventHandler(object sender, EventArgs e);

}
