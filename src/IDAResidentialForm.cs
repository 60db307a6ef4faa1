/*
 * Specialises the shared structure form for homes. It passes the "Residential" title and the
 * "Owner's Name:" caption to the base, and it points the flood, damage level and status lists at
 * the housing layer's fields. The event type description field also comes from the housing layer,
 * as chosen in the base.
 */
using System.Windows.Forms;
using ARM360.ConfigurationManager;

namespace ARM360.Extensions.IDA
{
  /// <summary>
  /// Data-entry dialog for initial damage to a residential structure (see IDAStructureForm).
  /// </summary>
  public class IDAResidentialForm:IDAStructureForm
  {
    public IDAResidentialForm(string regionalSetting, bool allowTakingPhotos)
      : base("Residential", "Owner's Name:", regionalSetting, allowTakingPhotos)
    {
    }

    public IDAResidentialForm(string event_type, string regionalSetting, bool allowTakingPhotos)
      : base("Residential", "Owner's Name:", event_type, regionalSetting, allowTakingPhotos)
    {
    }

    /// <summary>
    /// This is the same control as NameTextBox, so callers read or fill the owner's name through
    /// it.
    /// </summary>
    public TextBox OwnerNameTextBox
    {
      get
      {
        return NameTextBox;
      }
    }

    protected override string FloodDescriptionFieldName
    {
      get { return InitialDamageToHousingLayerDetails.FloodDescriptionFieldName; }
    }

    protected override string DamageLevelFieldName
    {
      get { return InitialDamageToHousingLayerDetails.DamageLevelFieldName; }
    }

    protected override string StatusFieldName
    {
      get { return InitialDamageToHousingLayerDetails.StatusFieldName; }
    }
  }
}
