/*
 * Processing states of a cut; default value is Unknown.
 */
namespace Platform.Products.Storage.Cuts;

public enum CutStatus {
  Unknown,
  Ready,
  InProcess,
}
