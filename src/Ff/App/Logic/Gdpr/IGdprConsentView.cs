/*
 * Holds whether consent was given, with a read-only date attached to it.
 */
using System;


namespace Alrato.Ff.App.Logic.Gdpr
{
  public interface IGdprConsentView : IView, IControlView
  {
    bool ConsentGiven { get; set; }
    DateTime ConsentDate { get; }
  }
}
