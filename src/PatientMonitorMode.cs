namespace PatientMonitorApplication
{
    /// <summary>
    /// Normal is the mode when no option picks one; an EFMMode option alone gives EFM.
    /// </summary>
    enum PatientMonitorMode
    {
        Normal,
        EFM,
        AED,
        ManualDefib
    }
}
