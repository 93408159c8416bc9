/*
 * Logs one exception through Logger.LogError, then reads today's yyyyMMdd.log in Helper.LogPath
 * and checks that both its message and its inner message appear.
 */
using System;
using System.IO;
using nornelio.common;
using Xunit;

namespace nornelio.tests
{
    /// <summary>
    /// The error log every job writes to.
    /// </summary>
    public class loggertests
    {
        [Fact]
        public void logerrorwritestotodaysfileunderlogpath()
        {
            // A fresh GUID keeps earlier entries in the same daily file from passing the check.
            string marker = Guid.NewGuid().ToString();
            Logger.LogError(new InvalidOperationException(marker, new Exception("inner " + marker)));

            string text = File.ReadAllText(Path.Combine(Helper.LogPath, DateTime.Today.ToString("yyyyMMdd") + ".log"));
            Assert.Contains("[Error] | Message = " + marker + " Inner Exception Message = inner " + marker, text);
        }
    }
}
