using System;
using System.Runtime.Serialization;

namespace Cognex.Utilities.Sdk.API.TrustedCert
{
    /// <summary>
    /// Data contract for a device certificate's details. Subject, Issuer and SubjectHash setters
    /// turn null into an empty value, so their getters never return null once assigned; without an
    /// assignment the backing fields stay null.
    /// </summary>
    [DataContract(Name="CertificateMetaData")]
    public class CertificateMetaData
    {
		/// <summary>
		/// Serial Number of the certificate in hexadecimal format.
		/// </summary>
		[DataMember(Name="serialNumber")]
        public string SerialNumber { get; set; }

		/// <summary>
		/// X.509 version of the certificate (1, 2, 3).
		/// </summary>
		[DataMember(Name="version")]
        public int Version { get; set; }

		/// <summary>
		/// Subject information of the certificate.
		/// </summary>
		[DataMember(Name="subject")]
        public X509NameModel Subject
        {
            get
            {
                return _sub;
            }
            set
            {
                // Null becomes a fresh empty X509NameModel, so callers can read Subject fields
                // without a null check after any assignment, including deserialization of a
                // missing name.
                if (value == null)
                    _sub = new X509NameModel();
                else
                    _sub = value;
            }
        }
		X509NameModel _sub;

		/// <summary>
		/// Issuer information of the certificate.
		/// </summary>
		[DataMember(Name="issuer")]
        public X509NameModel Issuer
        {
            get
            {
                return is_;
            }
            set
            {
                // Same null rule as Subject: an absent issuer reads as a name with all fields
                // empty.
                if (value == null)
                    is_ = new X509NameModel();
                else
                    is_ = value;
            }
        }
        X509NameModel is_;

		/// <summary>
		/// Datetime that the certificate is valid after.
		/// </summary>
		[DataMember(Name="notBefore")]
        public DateTime NotBefore { get; set; }

		/// <summary>
		/// Datetime that the certificate is valid until.
		/// </summary>
		[DataMember(Name="notAfter")]
        public DateTime NotAfter { get; set; }
        
		/// <summary>
		/// Hash of the subject
		/// </summary>
        [DataMember(Name="subjectHash")]
        public string SubjectHash
        {
            get
            {
                return _ssh;
            }
            set
            {
                // Null is stored as an empty string so hash comparisons never meet a null.
                if (value == null)
                    _ssh = String.Empty;
                else
                    _ssh = value;
            }
        }
        string _ssh;

		/// <summary>
		/// Whether the certificate has expired.
		/// </summary>
		[DataMember(Name="expired")]
        public bool Expired { get; set; }

        public CertificateMetaData()
        {
        }
    }
}
