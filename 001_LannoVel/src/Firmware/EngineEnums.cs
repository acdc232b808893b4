namespace LannoVel.Firmware
{
	/// <summary>
	/// Preconditions of a reference program: the six low bits of its condition byte.
	/// </summary>
	[System.Flags]
	public enum engine_precond_t : byte
	{
	    engine_new_function = 0x01,
	    engine_stop_timeout = 0x02
	}

	/// <summary>
	/// Last byte of every program; the same code as PROGRAM_CMD_PROGRAM_TERMINATE.
	/// </summary>
	public enum mt_program_exit_t : byte
	{
	    mt_program_exit = program_syntax_t.PROGRAM_CMD_PROGRAM_TERMINATE
	}

	/// <summary>
	/// Index into the scale table, one entry per axis as API.MOUSE_AXIS_t numbers them; dir is the
	/// scroll (Z) axis.
	/// </summary>
	public enum mt_axis_index
	{
	    mt_axis_x_index = API.MOUSE_AXIS_t.MOUSE_AXIS_X,
	    mt_axis_y_index = API.MOUSE_AXIS_t.MOUSE_AXIS_Y,
	    mt_axis_dir_index = API.MOUSE_AXIS_t.MOUSE_AXIS_Z,
	    mt_axis_p_index = API.MOUSE_AXIS_t.MOUSE_AXIS_P
	}
}
