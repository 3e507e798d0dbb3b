/*
 * Finds an open tabbed-MDI document that has a given form type and internal name and is not busy,
 * and selects tabs by index; MdiManager must be set first.
 */
using System;
using DevExpress.XtraTabbedMdi;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.DocumentLibrary
{
  public static class MdiHelper
  {
    public static XtraTabbedMdiManager MdiManager;

    public static DocumentForm SearchEquivalentDocument(Type documentFormType, string internalName, ref int iPreviousDoc)
    {
      if (string.IsNullOrEmpty(internalName))
        return null;

      DocumentForm df = null;

      // With zero or one page open, no search is made, so null is returned and iPreviousDoc keeps
      // its value.
      if (MdiManager.Pages.Count <= 1)
      {
        return df;
      }

      for (int k = 0; k < MdiManager.Pages.Count; k++)
      {
        var docForm = MdiManager.Pages[k].MdiChild as DocumentForm;
        if (docForm.GetType() == documentFormType && docForm.IsBusy == false && docForm.InternalName == internalName)
        {
          // The index of the first match is written back for SelectPage, and later matches are
          // ignored.
          iPreviousDoc = k;
          df = docForm;
          break;
        }
      }

      return df;
    }

    public static void SelectPage(int iPage)
    {
      MdiManager.SelectedPage = MdiManager.Pages[iPage];
    }
  }
}
