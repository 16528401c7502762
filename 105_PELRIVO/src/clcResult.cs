/*
 * Holds the captured outcome of one run of the command line tool: its standard output and error,
 * its exit code and a timeout flag. It derives a single error code from them. clcExe.RunPELRIVO
 * sets StdOut and ExitCode, and clcExe.ThrowIfError reads OverallErrorCode to decide whether to
 * throw.
 */
using System;

namespace PELRIVO
{
    public class clcResult
    {
        private string mStdError;
        private int mExitCode;
        private string mStdOut;
        private bool mTimeOut;
        private clcErrorCodeConstants mErrorCode;


        /**
         * Standard error output
         */
        public string StdError
        {
            get
            {
                return mStdError;
            }
            set
            {
                mStdError = value;
            }
        }

        /**
         * The cogslc.exe exit code, if any.
         */
        public int ExitCode
        {
            get
            {
                return mExitCode;
            }
            set
            {
                mExitCode = value;
            }
        }

        /**
         * The standard output of the process
         */
        public string StdOut
        {
            // RunPELRIVO fills this by reading the output one character at a time until end of
            // stream; GetCLCError and the derived result classes parse it as XML.
            get
            {
                return mStdOut;
            }
            set
            {
                mStdOut = value;
            }
        }

        /**
         * True if the command line took longer than the timeout value to return
         */
        public bool TimeOut
        {
            get
            {
                return mTimeOut;
            }
            set
            {
                mTimeOut = value;
            }
        }

        /**
         * Get the overall result error code
         */
        public clcErrorCodeConstants OverallErrorCode
        {
            get
            {
                if (TimeOut == false && mExitCode == 0)
                {
                    return clcErrorCodeConstants.PELRIVO_NO_ERROR;
                }
                else
                {
                    clcErrorCodeConstants err;
                    // A nonzero exit code wins over the timeout flag, so exit code plus timeout
                    // still reports the exit code's error. Only a timeout with exit code 0 reports
                    // PELRIVO_COGSLC_TIMEOUT.
                    if (mExitCode != 0)
                    {
                        // The exit code is mapped to the enum member with the same numeric value,
                        // and a code that no member carries becomes PELRIVO_UNKNOWN_ERROR. The
                        // catch covers IsDefined throwing when the enum's underlying type is not
                        // int.
                        try
                        {
                            // set error from exit code
                            err = Enum.IsDefined(typeof(clcErrorCodeConstants), mExitCode)
                                ? (clcErrorCodeConstants)Enum.ToObject(typeof(clcErrorCodeConstants), mExitCode)
                                : clcErrorCodeConstants.PELRIVO_UNKNOWN_ERROR;
                        }
                        catch
                        {
                            err = clcErrorCodeConstants.PELRIVO_UNKNOWN_ERROR;
                        }
                    }
                    else if (TimeOut)
                    {
                        return clcErrorCodeConstants.PELRIVO_COGSLC_TIMEOUT;
                    }
                    else
                    {
                        return clcErrorCodeConstants.PELRIVO_NO_ERROR;
                    }
                    return err;
                }
            }
            set
            {
                mErrorCode = value;
            }
        }
    }
}
