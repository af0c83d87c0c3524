namespace RaltaLia.Instruments.CydeRex
{
	#region Enum

	/// <summary>
	/// None is the only value, so it is also the default that any LagMode field holds when never
	/// assigned.
	/// </summary>
	public enum LagMode
	{
		/// <summary>
		/// Implicitly 0.
		/// </summary>
		None,
	}

    /// <summary>
    /// Enum that contains the possible values for the DC modulation.
    /// </summary>
    public enum DutyCycleMode
    {
        /// <summary>
        /// DC modulation is Q1.
        /// </summary>
        Q1 = 0,
        /// <summary>
        /// DC modulation is Q4.
        /// </summary>
        Q4 = 1
    }


    /// <summary>
    /// Enum that contains the possible values for the readings unit's mode.
    /// </summary>
    public enum CurrentMode
    {
        /// <summary>
        /// AC mode for the unit.
        /// </summary>
        AC = 0, // This value is hard coded and corresponds to the enum index.
        /// <summary>
        /// DC mode for the unit.
        /// </summary>
        DC = 1  // This value is hard coded and corresponds to the enum index.
    }

    /// <summary>
    /// Enum that contains the possible values for the readings unit's mode.
    /// </summary>
    public enum CurrentModeSel
    {
        /// <summary>
        /// AC mode for the unit.
        /// </summary>
        AC = 0, // This value is hard coded and corresponds to the enum index.
        /// <summary>
        /// DC mode for the unit.
        /// </summary>
        DC = 1, // This value is hard coded and corresponds to the enum index.
        /// <summary>
        /// AC or DC mode for the unit.
        /// </summary>
        ACAndDC = 2 // This value is hard coded and corresponds to the enum index.
    }
    /// <summary>
    /// Enum that contains the possible values for the readings unit's mode.
    /// </summary>
    public enum VoltageMode
    {
        /// <summary>
        /// AC mode for the unit.
        /// </summary>
        AC = 0, // This value is hard coded and corresponds to the enum index.
        /// <summary>
        /// DC mode for the unit.
        /// </summary>
        DC = 1  // This value is hard coded and corresponds to the enum index.
    }

    /// <summary>
    /// Enum that contains the possible values for the readings unit's mode.
    /// </summary>
    public enum VoltageModeSel
    {
        /// <summary>
        /// AC mode for the unit.
        /// </summary>
        AC = 0, // This value is hard coded and corresponds to the enum index.
        /// <summary>
        /// DC mode for the unit.
        /// </summary>
        DC = 1, // This value is hard coded and corresponds to the enum index.
        /// <summary>
        /// AC or DC mode for the unit.
        /// </summary>
        ACAndDC = 2 // This value is hard coded and corresponds to the enum index.
    }

	#endregion
}
