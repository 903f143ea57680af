/*
 * Employee record with codes and names, provider, designation, department and user ids, contact
 * details, image strings, an external-resource flag with external company contact fields, and
 * audit fields.
 */
using System;
namespace GallaTix.Model
{
    public class SPResouce
    {
        public int EmployeeID { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int ServiceProivderID { get; set; }
        public int DesignationID { get; set; }
        /// <summary>
        /// Every DateTime member here is non-nullable, so EmployeeDOB, EmployeeDOJ, DOR and the
        /// audit dates read DateTime.MinValue when unset.
        /// </summary>
        public DateTime EmployeeDOB { get; set; }
        public DateTime EmployeeDOJ { get; set; }
        public string EmployeeType { get; set; }
        public int Vendor_SubContractorID { get; set; }
        public int UserId { get; set; }
        public int DepartmentId { get; set; }
        public DateTime DOR { get; set; }
        public string Mobile { get; set; }
        public string EmailId { get; set; }
        public bool EmployeeStatus { get; set; }
        public string EmpSign { get; set; }
        public string EmpStamp { get; set; }
        public string EmpImage { get; set; }
        /// <summary>
        /// A second phone string alongside Mobile and EXPhoneNo; MobileStatus is the only member
        /// typed object.
        /// </summary>
        public string phoneno { get; set; }
        public string EXCompanyName { get; set; }
        public string EXPhoneNo { get; set; }
        public string EXEmailid { get; set; }
        public bool ExternalResource { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public int ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int ModifiedVersion { get; set; }
        public object MobileStatus { get; set; }
    }
}
