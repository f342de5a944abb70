namespace InputHandler
{
	/**
	 * Logical controller inputs; each adapter maps them to the names its pad uses.
	 */
	public enum ControllerInput
	{
		LStickX,
		LStickY,
		RStickX,
		RStickY,
		DpadX,
		DpadY,
		LTrigger,
		RTrigger,
		LBumper,
		RBumper,
		BtnUp,
		BtnDown,
		BtnLeft,
		BtnRight,
		BtnBack,
		BtnStart,
		BtnLStick,
		BtnRStick,
		BtnOther1,
		BtnOther2,
		BtnOther3,
		BtnOther4,
		BtnOther5,
		BtnOther6,
		BtnOther7,
		BtnOther8,
		Touchpanel
	}
}
