/*
 * Defines an analysis axis of a company: its type, codes, rank order, optional parent axis and
 * input flags. Its sync predicate keeps only axes whose CompanyID equals the {CompanyID}
 * placeholder. Name, Status, AxeValues, CanModifyParent and the value counts have no sync marking.
 * The Is methods classify the axis by comparing a code string with an enum member name through
 * ToString, so a match needs the exact name, case included.
 */
using System;
using System.Collections.Generic;

using obsario.Attributes;
using obsario.Model;

namespace obsario.Model
{
  [SyncEntity]
  [SyncInitialCondition("CompanyID = {CompanyID}")]
  public partial class AxeModel : obsarioModel
  {
    #region Properties

    [SyncEntityField]
    public bool AddDuringInput { get; set; }

    [SyncEntityField]
    public bool? ApplyDefaultAxeValueIfStatusHidden { get; set; }

    [SyncEntityField]
    public string CategTypeSpecific { get; set; }

    [SyncEntityField]
    public string CategTypeSpecificCode { get; set; }

    [SyncEntityField]
    [SyncEntityReference(typeof(CompanyModel))]
    public int CompanyID { get; set; }

    [SyncEntityField]
    public bool CreatedByUser { get; set; }

    [SyncEntityField]
    public bool? DefaultCheckboxValue { get; set; }

    [SyncEntityField]
    public DateTime? Deleted { get; set; }

    [SyncEntityField]
    [SyncEntityIdentifier]
    public int ID { get; set; }

    [SyncEntityField]
    public int? ImpactRebillableRankOrder { get; set; }

    /// <summary>
    /// An axis may point to another axis as its parent.
    /// </summary>
    [SyncEntityField]
    [SyncEntityReference(typeof(AxeModel))]
    public int? ParentAxeID { get; set; }

    [SyncEntityField]
    public short RankOrder { get; set; }

    [SyncEntityField]
    public string SpecificCode { get; set; }

    [SyncEntityField]
    public string TradCode { get; set; }

    [SyncEntityField]
    public string Type { get; set; }

    [SyncEntityField]
    public string UniqueID { get; set; }

    [SyncEntityField]
    public bool? UseCustomApprover { get; set; }

    #region Custom properties

    public string Name { get; set; }

    public List<AxeStatusInCategModel> Status { get; set; }

    public List<AxeValeurModel> AxeValues { get; set; }

    public bool CanModifyParent { get; set; }

    public int? ValuesCount { get; set; }

    public int? ValuesCountSettingsMode { get; set; }

    #endregion Custom properties

    #endregion Properties

    #region Methods

    /// <summary>
    /// Builds a list of three enum names on each call and checks whether CategTypeSpecificCode is
    /// among them. A null code matches none of them and returns false. For example, a code equal to
    /// AxeCatSpeRoadVehicule's name gives true.
    /// </summary>
    public bool IsVehicle()
    {
      return new List<string> {
              AxeCategTypeSpecific.AxeCatSpeFuelVehicule.ToString(),
              AxeCategTypeSpecific.AxeCatSpeRoadVehicule.ToString(),
              AxeCategTypeSpecific.AxeCatSpeVehicule.ToString()
            }.Contains(this.CategTypeSpecificCode);
    }

    /// <summary>
    /// These checks read SpecificCode, whereas IsVehicle reads CategTypeSpecificCode.
    /// </summary>
    public bool IsCostCenter() => SpecificCode == AxeSpecificCode.CostCenter.ToString();

    public bool IsClient() => SpecificCode == AxeSpecificCode.Client.ToString();

    public bool IsProject() => SpecificCode == AxeSpecificCode.Project.ToString();

    public bool IsPaymentMethod() => SpecificCode == AxeSpecificCode.PaymentMethod.ToString();

    /// <summary>
    /// True for a Dropdown Type, or for client, cost center, project, vehicle or
    /// VehicleProofFenraren axes. IsPaymentMethod is not part of this test. Evaluation
    /// short-circuits, so a dropdown returns true before any code comparison runs.
    /// </summary>
    public bool IsCombo() => Type == TypeAxe.Dropdown.ToString()
                          || IsClient()
                          || IsCostCenter()
                          || IsProject()
                          || IsVehicle()
                          || SpecificCode == AxeSpecificCode.VehicleProofFenraren.ToString();
    #endregion Methods
  }
}
