/*
 * Describes one email to send: sender, recipient, copies, subject, body, attachments, reply-to,
 * priority, sender account and username. CC, Bcc and Attachments are null unless assigned.
 */
using System.Collections.Generic;
using System.Net.Mail;
using obsario.Attributes;

namespace obsario.Model
{
  [SkipTypeScriptGeneration]
  public class MailOptions
  {
    public MailOptionsAddress From { get; set; }
    public MailOptionsAddress To { get; set; }
    public string Subject { get; set; }
    public string Body { get; set; }
    public List<MailOptionsAddress> CC { get; set; }
    public List<MailOptionsAddress> Bcc { get; set; }
    public bool IsBodyHtml { get; set; }
    /// <summary>
    /// Attachment and MailPriority are the System.Net.Mail types.
    /// </summary>
    public List<Attachment> Attachments { get; set; }
    public MailOptionsAddress ReplyTo { get; set; }
    /// <summary>
    /// Null leaves the priority unset.
    /// </summary>
    public MailPriority? Priority { get; set; }
    public int? SenderAccountId { get; set; }
    public string Username { get; set; }
  }
}
