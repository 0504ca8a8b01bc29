/*
 * Sync entity for a stored file: an upload with owner, type and source, plus dates and hashes for
 * external archiving, probating and JPG to PDF transformation. Its identifier is a string, whereas
 * the other sync models here use numeric ones. The class-level conditions decide which rows match,
 * and IsAvatar classifies a document by its file name. The properties after CreationPlatform carry
 * no SyncEntityField.
 */
using System;
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	/// <summary>
	/// The initial condition matches a document when its OwnerID equals the {UserID} or {CompanyID}
	/// placeholder, or when it is linked through VehiculeDocuments to a vehicle of that company. It
	/// must also not be a receipt of an InvoiceHeader expense affected to the user, its Type must
	/// not be 'Text', Deleted must be null, and ReferenceType must be null or outside 10 and 11.
	/// The result condition repeats only the InvoiceHeader and ReferenceType tests, so ownership,
	/// Type and Deleted are not checked there.
	/// </summary>
	[SkipTypeScriptResourceGeneration]
	[SyncEntity]
	[SyncInitialCondition("(OwnerID = {UserID} or OwnerID = {CompanyID} or exists (select 1 from [VehiculeDocuments] inner join [Vehicules] on [VehiculeDocuments].VehiculeID = [Vehicules].ID where [Vehicules].CompanyID = {CompanyID} and [VehiculeDocuments].Document_ID = [Documents].ID))\r\n    and not exists (select 1 FROM [Expenses] e inner join [Receipts] r on r.ExpenseID = e.ID  WHERE e.AffectedUserID = {UserID} and r.Document_ID = [Documents].ID and e.ExpenseType = 'InvoiceHeader')\r\n    and [Type] != 'Text'\r\n    and Deleted is null\r\n    and (ReferenceType is null or ReferenceType NOT IN (10, 11))")]
	[SyncResultCondition("not exists (select 1 FROM [Expenses] e inner join [Receipts] r on r.ExpenseID = e.ID  WHERE e.AffectedUserID = {UserID} and r.Document_ID = [Documents].ID and e.ExpenseType = 'InvoiceHeader') and (ReferenceType is null or ReferenceType NOT IN (10, 11))")]
	public class DocumentModel : obsarioModel
	{
		[SyncEntityField]
		public string AIGenerator { get; set; }
		[SyncEntityField]
		public DateTime? Deleted { get; set; }
		[SyncEntityField]
		public DateTime? ExternalArchivingCheckDate { get; set; }
		[SyncEntityField]
		public DateTime? ExternalArchivingLastAttemptDate { get; set; }
		[SyncEntityField]
		public string ExternalArchivingModule { get; set; }
		[SyncEntityField]
		public string ExternalArchivingProbatingHash { get; set; }
		[SyncEntityField]
		public DateTime? ExternalArchivingProcessDate { get; set; }
		[SyncEntityField]
		public DateTime? ExternalArchivingRequestDate { get; set; }
		[SyncEntityField]
		public string ExternalArchivingResultData { get; set; }
		[SyncEntityField]
		public bool FileExistsOnServer { get; set; }
		[SyncEntityField]
		public string Filename { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public string ID { get; set; }
		[SyncEntityField]
		public DateTime? InitialGetDate { get; set; }
		[SyncEntityField]
		public string InitialHash { get; set; }
		[SyncEntityField]
		public bool? IsAIGenerated { get; set; }
		[SyncEntityField]
		public DateTime? JpgToPdfTransformationDate { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(EntityModel))]
		public int OwnerID { get; set; }
		[SyncEntityField]
		public int? ProbatingAttempt { get; set; }
		[SyncEntityField]
		public string ProbatingPdfHash { get; set; }
		[SyncEntityField]
		public DateTime? ProbatingProcessDate { get; set; }
		[SyncEntityField]
		public DateTime? ProbatingRequestDate { get; set; }
		[SyncEntityField]
		public int? RealOwnerID { get; set; }
		[SyncEntityField]
		public byte? ReferenceType { get; set; }
		[SyncEntityField]
		public string Source { get; set; }
		[SyncEntityField]
		public string Type { get; set; }
		[SyncEntityField]
		public DateTime UploadDate { get; set; }
		[SyncEntityField]
		public obsarioPlatform? CreationPlatform { get; set; }

		public bool? IsReceipt { get; set; }
		public string OriginalFileName { get; set; }

		/// <summary>
		/// Returns false for a null or empty Filename. Otherwise it tests only the suffix,
		/// case-sensitively and with the current culture, so "x_avatar.png" gives true and
		/// "AVATAR.PNG" gives false.
		/// </summary>
		public bool IsAvatar()
		{
			return !string.IsNullOrEmpty(Filename) && Filename.EndsWith("avatar.png");
		}

		public string MasterType { get; set; }
		/// <summary>
		/// Not sync fields. They are typed UserModel, while OwnerID is a reference to EntityModel
		/// and RealOwnerID has no reference attribute.
		/// </summary>
		public UserModel Owner { get; set; }
		public UserModel RealOwner { get; set; }
	}
}
