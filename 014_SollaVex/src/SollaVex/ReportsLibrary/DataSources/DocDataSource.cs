using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Data;
using SollaVex.Business.Domain;
using SollaVex.Language;
using SollaVex.ReportsLibrary.ExternalTools;
using SollaVex.ReportsLibrary.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.ReportsLibrary.DataSources
{
    public class DocDataSource
    {
        private readonly prot _selectedProt;
        private readonly prot_struct _protStruct;
        private TempFiles _tempFiles;
        private readonly AppSettings _appSettings;
        private string _attachmentsFolder;

        public DocDataSource() 
        { }
        public DocDataSource(prot selectedProt, prot_struct protStruct = null, TempFiles tempFiles = null, AppSettings appSettings = null)
        {
            _selectedProt = selectedProt;
            _protStruct = protStruct;
            _tempFiles = tempFiles;
            _appSettings = appSettings;
            _attachmentsFolder = _appSettings?.Settings?.ProgramSettings?.FoldersSettings?.AttachmentsFolder;
        }

        public List<document> GetFirstData()
        { 
            var docs = new List<document>();
            var selectedDocs = new List<document>();
            if (_selectedProt != null)
            {
                selectedDocs = _selectedProt.documents.Where(e => (e.type_id == (Int32)Document.Type.BeforeMeas)).OrderBy(e => e.sort).ToList();
            }

            foreach (var d in selectedDocs)
            {
                d.link_validated = AttachmentsHelper.ValidateImagePath(d.link, _attachmentsFolder);
            }

            docs = DocHelper.UnpackAtachments(_selectedProt, selectedDocs, _tempFiles,false, _attachmentsFolder);

            if (_selectedProt != null)
            {
                selectedDocs = _selectedProt.documents.Where(e => (e.type_id == (Int32)Document.Type.BeauroPost)).OrderBy(e => e.sort).ToList();
            }

            foreach (document d in selectedDocs)
            {
                d.link_validated = AttachmentsHelper.ValidateImagePath(d.link, _attachmentsFolder);
            }

            selectedDocs = DocHelper.UnpackAtachments(_selectedProt, selectedDocs, _tempFiles, true, _attachmentsFolder);

            docs.AddRange(selectedDocs);

            return docs;
        }

        public List<document> GetData()
        {
            var docs = new List<document>();
            var selectedDocs = new List<document>();

            if (_protStruct != null)
            {
                if ((_protStruct == null) || (_protStruct.printtitle.GetValueOrDefault() != 1))
                {
                    if (_protStruct.type == (Int32)ProtStruct.Types.Document)
                    {
                        document d = new document();
                        d.description = _protStruct.description;
                        d.details = _protStruct.doc;
                        d.noprint = 1 - (!_protStruct.printintoc.HasValue ? 0 : _protStruct.printintoc.Value);
                        d.pagebreaks = _protStruct.pagebreaks;
                        d.link = _protStruct.link;
                        d.link_validated = AttachmentsHelper.ValidateImagePath(_protStruct.link, _attachmentsFolder);
                        selectedDocs.Add(d);
                    }
                }
            }

            bool bin = (_appSettings?.Settings?.MeasSettings?.MeasSettingsDoc?.RenderBinary).GetValueOrDefault();

            return DocHelper.UnpackAtachments(_selectedProt, selectedDocs, _tempFiles,bin, _attachmentsFolder);
        }

        public List<document> GetLastData()
        {
            var docs = new List<document>();
            var selectedDocs = new List<document>();

            if (_selectedProt != null)
            {
                selectedDocs = _selectedProt.documents.Where(e => (e.type_id == (Int32)Document.Type.AfterMeas)).OrderBy(e => e.sort).ToList();
            }

            docs.AddRange(selectedDocs);

            if (_selectedProt != null)
            {
                selectedDocs = _selectedProt.documents.Where(e => (e.type_id == (Int32)Document.Type.AfterMeasBinary)).OrderBy(e => e.sort).ToList();
            }

            docs.AddRange(selectedDocs);

            foreach (document d in selectedDocs)
            {
                d.link_validated = AttachmentsHelper.ValidateImagePath(d.link, _attachmentsFolder);
            }

            selectedDocs = DocHelper.UnpackAtachments(_selectedProt, selectedDocs, _tempFiles,true, _attachmentsFolder);

            docs.AddRange(selectedDocs);

            foreach (p_users user in _selectedProt?.p_users.Where(e => !string.IsNullOrEmpty(e.p_leg_doc) && (e.p_leg_print.GetValueOrDefault() == 1)).ToList())
            {
                document d = new document
                {
                    description = $"{Resources.string_report_user_certificate} {user.p_lastname}",
                    link = user.p_leg_doc,
                    noprint = 1,
                    pagebreaks = 1,
                    type_id = (Int32)Document.Type.AfterMeas
                };
                docs.Add(d);
            }

            foreach (p_meters meter in _selectedProt?.p_meters.Where(e => !string.IsNullOrEmpty(e.p_leg_doc) && (e.p_leg_print.GetValueOrDefault() == 1)).ToList())
            {
                document d = new document
                {
                    description = $"{Resources.string_report_meter_certificate} {meter.p_description}",
                    link = meter.p_leg_doc,
                    noprint = 1,
                    pagebreaks = 1,
                    type_id = (Int32)Document.Type.AfterMeas
                };
                docs.Add(d);
            }

            foreach (document d in docs)
            {
                d.link_validated = AttachmentsHelper.ValidateImagePath(d.link, _attachmentsFolder);
            }

            return DocHelper.UnpackAtachments(_selectedProt, docs, _tempFiles, false, _attachmentsFolder);
        }
    }
}
