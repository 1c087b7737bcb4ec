/*
 * Chooses what Ring writes for each sector: the label, the value, the percentage, or a combination
 * of these.
 */
namespace MoveGraphLibrary
{
public enum RoundPlotTextView { tvText, tvValue, tvPercent, tvTextValue, tvTextPercent, tvValuePercent, tvTextValuePercent };
}
