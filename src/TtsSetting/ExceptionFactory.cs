/*
 * Turns a native TTS setting error code into a .NET exception, logging the code first under the
 * "Tizen.Uix.TtsSetting" tag. It returns the exception without throwing it, so the caller decides
 * when to throw. Each listed code gets a fixed message, and most of them share
 * InvalidOperationException.
 */
using System;
using Interop;
using Tizen;

namespace SettingTts.TtsSetting
{
    internal static class ExceptionFactory
    {
        /// <summary>
        /// Six codes all map to InvalidOperationException, so only the message tells them apart:
        /// IoError, InvalidState, InvalidVoice, EngineNotFound, OperationFailed and
        /// NotSupportedFeature.
        /// </summary>
        internal static Exception CreateException(TtsNativeSetting.TtsSettingError err)
        {
            Log.Error("Tizen.Uix.TtsSetting", $"Error {err}");

            Exception exception;

            switch (err)
            {
                case TtsNativeSetting.TtsSettingError.OutOfMemory:
                    exception = new OutOfMemoryException("Out Of Memory");
                    break;
                case TtsNativeSetting.TtsSettingError.IoError:
                    exception = new InvalidOperationException("I/O Error Occurred");
                    break;
                case TtsNativeSetting.TtsSettingError.InvalidParameter:
                    exception = new ArgumentException("Invalid Parameters Provided");
                    break;
                case TtsNativeSetting.TtsSettingError.PermissionDenied:
                    exception = new UnauthorizedAccessException("Permission Denied");
                    break;
                case TtsNativeSetting.TtsSettingError.NotSupported:
                    exception = new NotSupportedException("TTS NOT supported");
                    break;
                case TtsNativeSetting.TtsSettingError.InvalidState:
                    exception = new InvalidOperationException("Invalid state");
                    break;
                case TtsNativeSetting.TtsSettingError.InvalidVoice:
                    exception = new InvalidOperationException("Invalid Voice");
                    break;
                case TtsNativeSetting.TtsSettingError.EngineNotFound:
                    exception = new InvalidOperationException("No available engine");
                    break;
                case TtsNativeSetting.TtsSettingError.OperationFailed:
                    exception = new InvalidOperationException("Operation Failed");
                    break;
                case TtsNativeSetting.TtsSettingError.NotSupportedFeature:
                    exception = new InvalidOperationException("Feature NotSupported");
                    break;
                // Any code not listed above becomes a plain Exception with an empty message.
                default:
                    exception = new Exception("");
                    break;
            }
            return exception;
        }
    }
}
