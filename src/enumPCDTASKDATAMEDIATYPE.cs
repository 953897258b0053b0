/*
 * Declares two integer codes, 0 and 1, selecting the task data media type.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumPCDTASKDATAMEDIATYPE : int
    {
        PCD_TASK_FLAG     = 0,
        PCD_TASK_REGISTER = 1,
    }

}
