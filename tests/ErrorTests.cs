/*
 * Checks how failures surface. A non-zero status becomes SCommErrorException, which carries the
 * PcdMessage text and the function name. A function missing from the DLL raises
 * FunctionNotFoundException. The connection's last status and its request statistics follow each
 * call.
 */
using System;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class ErrorTests : PcdTest
    {
        [Fact]
        public void A_failing_call_raises_SCommErrorException_with_the_DLL_message()
        {
            var e = Fails(enumComStatus.PCD_BADPARM, () => api.PcdSelectCpu(conn, 7));
            Assert.False(e.IsNak);
            Assert.Equal(api.PcdMessage((uint)enumComStatus.PCD_BADPARM), e.Message);
            // ToString puts the failing function's name and a colon before the message.
            Assert.Equal("PcdSelectCpu: " + e.Message, e.ToString());
            Assert.NotEqual(api.PcdMessage(0), e.Message);
            // An unknown code still yields a message, one that contains the number.
            Assert.Contains("12345", api.PcdMessage(12345));
        }

        [Fact]
        public void A_function_the_DLL_lacks_raises_FunctionNotFoundException()
        {
            byte data = 0;
            var e = Assert.Throws<FunctionNotFoundException>(() => api.RWPCDBLOCK_NOTIFY(ref data, 1, 0, 0));
            // The message names the function and the path of the first DLL, given by the CSComm
            // indexer.
            Assert.Equal("Function RWPCDBLOCK_NOTIFY not found in " + ((CSComm)api)[0], e.Message);
        }

        [Fact]
        public void PcdGetComStatus_reports_the_last_status_of_the_connection()
        {
            api.PcdPoll(conn);
            api.PcdGetComStatus(conn);
            Assert.Equal(api.PcdMessage(0), api.PcdGetComStatusString(conn));
            Assert.Throws<SCommErrorException>(() => api.PcdSelectCpu(conn, 9));
            // After the failed select, PcdGetComStatus itself throws with the stored PCD_BADPARM,
            // so the last status outlives the call that set it.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdGetComStatus(conn));
            Assert.Equal(api.PcdMessage((uint)enumComStatus.PCD_BADPARM), api.PcdGetComStatusString(conn));
        }

        [Fact]
        public void PcdGetComStatistics_counts_requests_and_errors_until_cleared()
        {
            var stats = new tagPCDCOMSTATISTICS();
            // After this call with true, one poll and one rejected select give exactly 2 requests
            // and 1 error.
            api.PcdGetComStatistics(conn, ref stats, true);
            api.PcdPoll(conn);
            Assert.Throws<SCommErrorException>(() => api.PcdSelectCpu(conn, 9));
            api.PcdGetComStatistics(conn, ref stats, true);
            Assert.Equal(2u, stats.requestCount);
            Assert.Equal(1u, stats.errorCount);
            Assert.Equal((uint)enumComStatus.PCD_BADPARM, stats.lastStatusCode);
            // The next call, with false, reports 0 requests. Port 0 is not open and fails.
            api.PcdGetComStatistics(conn, ref stats, false);
            Assert.Equal(0u, stats.requestCount);
            Fails(enumComStatus.PCD_NOTOPEN, () => api.PcdGetComStatistics(0, ref stats, false));
        }
    }
}
