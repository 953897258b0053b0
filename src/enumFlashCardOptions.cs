namespace ElveRo.SCommWrapper
{
    /// <summary>
    /// Flash card transfer options; can be used together with the BitwiseOr operator.
    /// </summary>
    public enum enumFlashCardOptions : uint
    {
        /// <summary>
        /// Backup/restore for onboard flash.
        /// </summary>
        PCD_FLASHCARD_OPT_ONBRD_BKP = 0x00000001,
        /// <summary>
        /// Backup/restore for flashfiles(?).
        /// </summary>
        PCD_FLASHCARD_OPT_FILE_BKP = 0x00000002,
        /// <summary>
        /// Backup/restore for CPU program.
        /// </summary>
        PCD_FLASHCARD_OPT_IMAGE_BKP = 0x00000004,
        /// <summary>
        /// Backup/restore MEDIA directory(ies).
        /// </summary>
        PCD_FLASHCARD_OPT_MEDIA_BKP = 0x00000008,
        /// <summary>
        /// Backup/restore config(?).
        /// </summary>
        PCD_FLASHCARD_OPT_CONFIG_BKP = 0x00000010,
        /// <summary>
        /// Backup/restore Web pages (Flashcard Update: not via SIOConfig).
        /// </summary>
        PCD_FLASHCARD_OPT_WEB_BKP = 0x00000020,
        /// <summary>
        /// Clear files on CPU.
        /// </summary>
        PCD_FLASHCARD_OPT_CLR_BKP = 0x00000100,
        /// <summary>
        /// Clear all files on CPU.
        /// </summary>
        PCD_FLASHCARD_OPT_CLRALL_BKP = 0x00000200,
        /// <summary>
        /// Clear onboard flash; implies clearing of all files.
        /// </summary>
        PCD_FLASHCARD_OPT_CLRONBOARD_BKP = 0x00000400
    }

}
