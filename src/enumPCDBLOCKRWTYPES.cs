/*
 * Declares integer codes for block types, grouped in separate numeric ranges rather than one
 * contiguous run.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumPCDBLOCKRWTYPES: int
    {
        PCDBLOCK_COB = 0,
        PCDBLOCK_XOB = 1,
        PCDBLOCK_PB = 2,
        PCDBLOCK_FB = 3,
        PCDBLOCK_ST = 4,
        PCDBLOCK_TR = 5,
        PCDBLOCK_TEXT = 6,
        PCDBLOCK_DB = 7,
        PCDBLOCK_SB = 8,
        PCDBLOCK_DBX = 9,
        /// <summary>
        /// Codes 10 to 15 are left unassigned before this group.
        /// </summary>
        PCDBLOCK_BAC = 16,
        PCDBLOCK_CAN = 17,
        PCDBLOCK_LON = 18,
        PCDBLOCK_CONF = 32,
        PCDBLOCK_FILE = 33,
    }

}
