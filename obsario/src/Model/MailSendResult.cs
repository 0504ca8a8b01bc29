/*
 * Result of a send: a success flag and the exception captured on failure.
 */
using System;
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class MailSendResult
  {
    public bool Success { get; set; }
    public Exception Exception { get; set; }
  }
}
