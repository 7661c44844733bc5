/*
 * Names the three curve shapes a regression can take: linear, logarithmic, power.
 */
namespace ZalvaNex.Utilities.Regression
{
  public enum RegressionType
  {
    Linear,
    Logarithmic,
    Power
  }
}
