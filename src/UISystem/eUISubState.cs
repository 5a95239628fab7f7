namespace UISystem
{
	// The older UI's stage sub-states, kept for the stage code that still names them: each is the
	// eSubUI on top while the stage is in that state.
	public static class eUISubState
	{
		// Racing, with no popup over the stage.
		public const eSubUI STAGE_INGAME = eSubUI.SU_NONE;
	}
}
