/*
 * Reports whether a send task was started and holds that task, which yields a MailSendResult when
 * awaited.
 */
using System.Threading.Tasks;
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class SendAsyncResult
  {
    public bool TaskStarted { get; set; }
    public Task<MailSendResult> MailTask { get; set; }
  }
}
