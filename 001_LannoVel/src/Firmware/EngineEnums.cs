namespace LannoVel.Firmware
{
	/// <summary>
	/// Conditions of a reference program, in the button condition byte: a new function starts
	/// exclusive of the others on its button, and a timed program runs to its end.
	/// </summary>
	public enum engine_precond_t : byte
	{
	    engine_new_function = button_start_conditions_t.button_type_local_exclusive,
	    engine_stop_timeout = button_stop_conditions_t.button_type_run_to_end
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
