/*
 * Holds changelog entries and renders them as Markdown. ChangelogDisplay groups its ChangelogLine
 * items by Group and writes one heading per group, and IssueTrackerQuery carries filter values for
 * an issue-tracker lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using obsario.Attributes;

namespace obsario.Model.IssueTracker
{
	[SkipTypeScriptGeneration]
	public class ChangelogLine
	{
		public string ID { get; set; }
		public string MdContent { get; set; }
		public string Group { get; set; }
	}

	[SkipTypeScriptGeneration]
	public class ChangelogDisplay
	{
		public string Title { get; set; }

		public List<ChangelogLine> Lines { get; set; }

		/// <summary>
		/// Returns an empty string when Lines is null or empty, so in that case even the Title is
		/// not written.
		/// </summary>
		public string ToMarkdown()
		{
			if (Lines != null && Lines.Any())
			{
				var stringBuilder = new StringBuilder();

				stringBuilder.AppendLine(Title);
				// GroupBy keeps groups in the order they first appear and keeps lines in input
				// order. A null Group produces a heading with nothing after the hashes.
				foreach (var group in Lines.GroupBy(x => x.Group))
				{
					stringBuilder.AppendLine($"### {group.Key}");
					foreach (var line in group)
						stringBuilder.AppendLine(line.MdContent);
					stringBuilder.AppendLine("\n");
				}
				return stringBuilder.ToString();
			}

			return string.Empty;
		}
	}

	[SkipTypeScriptGeneration]
	public class IssueTrackerQuery
	{
		public string Project { get; set; }

		public string Branch { get; set; }

		public string Version { get; set; }

		public List<string> Platform { get; set; }

		public List<string> Tags { get; set; }

		public List<string> IssueIds { get; set; }

		public List<string> ExcludingValues { get; set; }
	}
}
