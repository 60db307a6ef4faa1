/*
 * Specialises the shared structure form for businesses. It passes the "Commercial" title and the
 * "Business Name:" caption to the base, and it points the flood, damage level and status lists at
 * the business layer's fields. The fire, hazmat and collapsed lists still use the housing field
 * names chosen in the base.
 */
using System.Windows.Forms;
using ARM360.ConfigurationManager;

namespace ARM360.Extensions.IDA
{
  /// <summary>
  /// Data-entry dialog for initial damage to a commercial structure (see IDAStructureForm).
  /// </summary>
  public class IDACommercialForm:IDAStructureForm
  {
    public IDACommercialForm(string regionalSetting, bool allowTakingPhotos)
      : base("Commercial", "Business Name:", regionalSetting, allowTakingPhotos)
    {
    }

    public IDACommercialForm(string event_type, string regionalSetting, bool allowTakingPhotos)
      : base("Commercial", "Business Name:", event_type, regionalSetting, allowTakingPhotos)
    {
    }

    /// <summary>
    /// This is the same control as NameTextBox, so callers read or fill the business name through
    /// it.
    /// </summary>
    public TextBox BusinessNameTextBox
    {
      get
      {
        return NameTextBox;
      }
    }

    protected override string FloodDescriptionFieldName
    {
      get { return InitialDamageToBusinessLayerDetails.FloodDescriptionFieldName; }
    }

    protected override string DamageLevelFieldName
    {
      get { return InitialDamageToBusinessLayerDetails.DamageLevelFieldName; }
    }

    protected override string StatusFieldName
    {
      get { return InitialDamageToBusinessLayerDetails.StatusFieldName; }
    }
  }
}
