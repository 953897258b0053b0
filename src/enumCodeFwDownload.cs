namespace ElveRo.SCommWrapper
{
	public enum enumCodeFwDownload
	{
		PCD_FWDNLD_START = 0x00,
		PCD_FWDNLD_DATA = 0x01,
		PCD_FWDNLD_END = 0x02,
		PCD_FWDNLD_BAUDRATE = 0x03,  /* obsolete */
		PCD_FWDNLD_ERASE = 0x04,  /* erase entire CPU flash */
		PCD_FWDNLD_FLASHCRD = 0x06,  /* flash card functions */
		/// <summary>
		/// The newer start, data and end codes are the older ones plus 0x10, so START 0x00 becomes
		/// 0x10 and END 0x02 becomes 0x12.
		/// </summary>
		PCD_FWDNLD_STARTNEW = 0x10,
		PCD_FWDNLD_DATANEW = 0x11,
		PCD_FWDNLD_ENDNEW = 0x12,
		PCD_FWDNLD_HEADER = 0x20,  /* not real functions - used to send */
		PCD_FWDNLD_CHKDNLDHEADER = 0x21,  /*  different options */
		PCD_FWDNLD_KEY = 0x83,
		PCD_FWDNLD_ABORT = 0xFF
	}
}
