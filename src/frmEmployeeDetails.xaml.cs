/*
 * A Xamarin.Forms page that labels an employee request form in the language passed to its
 * constructor, shows a fixed confirmation alert on submit, and replaces the app's main page to go
 * back.
 */
using System;
using System.Globalization;
using System.Net.Http;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using GallaTix.General;

namespace GallaTix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class frmEmployeeDetails : ContentPage
	{
		/// <summary>
		/// Culture name read by DisplayData; the constructor sets it before calling DisplayData.
		/// </summary>
		string sLanguageType = string.Empty;

		public frmEmployeeDetails (string LanguageType)
		{
			InitializeComponent ();

			sLanguageType = LanguageType;

			DisplayData();
		}

		public void DisplayData()
		{
			// Setting the culture first makes each later resource lookup return text in that
			// language; an unknown culture name throws here.
			Resouce.LanguageResource.Culture = new CultureInfo(sLanguageType);

			labelName.Text = Resouce.LanguageResource.strName;
			labelStaffId.Text = Resouce.LanguageResource.strStaffID;
			LabelMobileNo.Text = Resouce.LanguageResource.strMobile;
			labelDateofBirth.Text = Resouce.LanguageResource.strDOB;
			labelCountry.Text = Resouce.LanguageResource.strCountry;
			labelSector.Text = Resouce.LanguageResource.strSector;
			labelIssue.Text = Resouce.LanguageResource.strIssue;
			labelDateLogged.Text = Resouce.LanguageResource.strDateLogged;
			labelDetails.Text = Resouce.LanguageResource.strDetails;
			ButtonBack.Text = Resouce.LanguageResource.strBack;
			ButtonSubmit.Text = Resouce.LanguageResource.strSubmit;
			Title = Resouce.LanguageResource.strEmployeeDetails;


		}

		/// <summary>
		/// Only shows a message; no field values are read or sent.
		/// </summary>
		async private void ButtonSubmit_Clicked(object sender, EventArgs e)
		{
			await DisplayAlert(Common.sApplicationName, "Thank you for using Fabrikam Connect \n Your request have been successfully logged and will be forwarded to the HR Department within 24 hours. \n \n Someone form HR will contact you to update the status of the request.", "OK");
		}

		private void ButtonBack_Clicked(object sender, EventArgs e)
		{
			// Replaces the root page rather than popping a navigation stack.
			Application.Current.MainPage = new frmUserType();
		}

	}
}
