using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Data;
using SollaVex.Business.Domain;
using SollaVex.ReportsLibrary.Helpers;
using SollaVex.ReportsLibrary.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SollaVex.ReportsLibrary.DataSources
{
    public class ProtDataSource
    {
        private readonly prot _selectedProt;
        private AppSettings _appSettings;
        public int LicenseType { get; set; }

        public ProtDataSource() { }
        public ProtDataSource(prot selectedProt, AppSettings appSettings)
        {
            _selectedProt = selectedProt;
            _appSettings = appSettings;
            LicenseType = 0;
        }

        public List<p_meters> GetMeters() => _selectedProt?.p_meters.ToList();
        public Int32 GetMetersCount() => _selectedProt?.p_meters.Count() ?? 0;
        public List<p_nextdates> GetNextDatesRaw() => _selectedProt?.p_nextdates.ToList();
        
        public List<string> GetNextDates()
        {
            var list = new List<string>();
            foreach (var nextDate in _selectedProt?.p_nextdates)
            {
                string date = string.Empty;
                date = $"{nextDate.description}";
                if (nextDate.noprint.GetValueOrDefault()!=1)
                {
                    string format = _appSettings?.Settings?.ProgramSettings?.PrintSettings?.NumberingSettings?.NextDateFormat;
                    if (String.IsNullOrEmpty(format))
                    {
                        format = "yyyy-MM-dd";
                    }
                    date = String.Format(date + " {0:" + format + "}", nextDate.next_date);
                }
                list.Add(date);
            }
            return list;
        }

        public List<string> GetMeasTypes()
        {
            List<string> measTypes = new List<string>();

            if (_selectedProt == null)
            {
                return measTypes;
            }

            var temp = _selectedProt?.prot_struct?.Where(e => (e.type > (Int32)Business.Data.ProtStruct.Types.MeasTypeRoot) && (e.type < (Int32)Business.Data.ProtStruct.Types.Company) && (e.printintoc != 1) && (e.printtitle != 1)).Select(s => s.description).ToList();

            foreach (string t in temp.Distinct().ToList())
            {
                measTypes.Add(RemoveSymbolFromTitle(t));
            }

            return measTypes;
        }

        public List<ReportUser> GetUsers()
        {
            List<ReportUser> temp = new List<ReportUser>();
            foreach (var u in _selectedProt?.p_users)
            {
                string userData = string.Empty;
                if (!string.IsNullOrEmpty(u.user_func))
                {
                    userData = $"{u.user_func}: ";
                }
                if (!string.IsNullOrEmpty(u.p_lastname))
                {
                    userData = $"{userData}{u.p_lastname}";
                }
                if (!string.IsNullOrEmpty(u.p_leg_name))
                {
                    if (!string.IsNullOrEmpty(userData))
                    {
                        userData += ", ";
                    }
                    
                    userData = $"{userData}{u.p_leg_name}";
                }
                if (!string.IsNullOrEmpty(u.p_leg_name2))
                {
                    if (!string.IsNullOrEmpty(u.p_leg_name))
                    {
                        userData += ", ";
                    }
                    userData = $"{userData} {u.p_leg_name2}";
                }
                ReportUser reportUser = new ReportUser() { Description = null, StampPath = null, StampHeight = Telerik.Reporting.Drawing.Unit.Cm(0), StampWidth = Telerik.Reporting.Drawing.Unit.Cm(0) };
                
                if (!string.IsNullOrEmpty( u.p_leg_stamp))
                {
                    try
                    {
                        if (File.Exists(u.p_leg_stamp))
                        {
                            reportUser.StampPath = u.p_leg_stamp;
                            reportUser.StampHeight = Telerik.Reporting.Drawing.Unit.Cm(_appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintStampHeight ?? 2);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (_appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintStampPlace == true)
                {
                    int height = _appSettings?.Settings?.ProgramSettings?.PrintSettings?.DocumentSettings?.PrintStampPlaceHeight ?? 5;
                    if (reportUser.StampPath == null)
                    {
                        for (int i = 0; i < height; i++)
                        {
                            userData += "<BR>";
                        }
                        userData += "<FONT SIZE=\"1\" COLOR=\"GRAY\">..........................................</FONT>";
                        userData += "<BR><FONT SIZE=\"1\" COLOR=\"GRAY\">(pieczątka i podpis)</FONT>";
                    }
                }
                reportUser.Description = userData;
                temp.Add(reportUser);
            }
            return temp;
            
        }

        public List<prot_struct> GetStruct() => _selectedProt?.prot_struct?.ToList();

        public List<m_values> GetMValues(Int32 structId)
        {
            List<m_values> mValues = new List<m_values>();
            var temp = _selectedProt?.prot_struct.Where(s => s.id == structId).SingleOrDefault();
            if (temp != null)
            {
                if (temp.type == (Int32)ProtStruct.Types.Document)
                {
                    m_values mv = new m_values
                    {
                        struct_id = temp.id,
                        notes = temp.doc,
                        type_id = temp.type
                    };
                    mValues.Add(mv);
                }
                else
                {
                    mValues = temp?.m_values.ToList();
                }
            }
            return mValues;
        }

        public prot GetProt() => _selectedProt;

        public List<string> GetOnePositionList()
        {
            return new List<string> { "value" };
        }

        private string RemoveSymbolFromTitle(string title)
        {
            if (String.IsNullOrEmpty(title))
            {
                return title;
            }
            string result = title;
            string separator = " - ";

            int p = title.IndexOf(separator);
            if ((p > 0) && p < 10)
            {
                result = title.Substring(p + separator.Length);
            }

            return result;
        }

    }
}
