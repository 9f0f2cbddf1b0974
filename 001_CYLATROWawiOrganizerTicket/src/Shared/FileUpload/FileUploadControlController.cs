/*
 * Drives the editable attachment list. The commands it builds call back into it, and it turns file
 * paths chosen in a dialog or dropped on the control into attachments, which its view model adds
 * to the list. Checks for existence, contents and hash go through the file-system service,
 * implemented by FileUploadFileSystemService below. SetAttachments loads stored attachments, and
 * GetAddedAttachments reads back the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm.Native;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem.Specializations;
using CYLATRO.Data.Contracts.TransferObjects.Organizer;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using File = System.IO.File;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload
{
    public class FileUploadControlController : WawiContentControllerBase<FileUploadControlViewModel>, IFileUploadControlController
    {
        private readonly IFileUploadFileSystemService _fileSystemService;
        private readonly IUserAccountService _userAccountService;


        /// <summary>
        /// The commands and the view model are built here, so ViewModel is ready as soon as the
        /// controller exists. The open command gets the ticket service instead of the controller.
        /// </summary>
        public FileUploadControlController(IFileUploadFileSystemService fileSystemService, IUserAccountService userAccountService, [JetBrains.Annotations.NotNull] ITicketService ticketService)
        {
            _fileSystemService = fileSystemService;
            _userAccountService = userAccountService;

            var fileUploadControlCommands = new FileUploadControlCommands(
                addUploadedFileThroughDragDropCommand: new AddUploadedFileThroughDragDropCommand(this),
                searchForAttachmentsCommand: new SearchForAttachmentsCommand(this),
                removeSelectedUploadedFilesCommand: new RemoveSelectedUploadedFilesCommand(this),
                removeUploadedFileCommand: new RemoveUploadedFileCommand(this),
                openUploadedFileCommand: new OpenUploadedFileCommand(ticketService));

            ViewModel = new FileUploadControlViewModel(fileUploadControlCommands);
        }

        public void SearchForAttachments()
        {
            AddAttachmentsFromHardDrive();
        }

        /// <summary>
        /// GetData gives null when the drag carries no file drop, such as dragged text, so the type
        /// test skips the add.
        /// </summary>
        public void AddAttachmentsFromDropOperation(DragEventArgs args)
        {
            if (args.Data.GetData(DataFormats.FileDrop) is string[] files)
            {
                AddAttachments(files);
            }
        }

        public void RemoveSelectedFilesFromCurrentlyUploadedFiles()
        {
            ViewModel.RemoveSelectedFilesFromCurrentlyUploadedFiles();
        }

        public void RemoveFileFromCurrentlyUploadedFiles(UploadedFileViewModel fileUploadEventArgs)
        {
            ViewModel.RemoveFileFromCurrentlyUploadedFiles(fileUploadEventArgs);
        }

        /// <summary>
        /// A missing path yields false with both outputs null, so AddAttachments skips that file
        /// instead of failing the whole batch.
        /// </summary>
        private bool GetDataFromAttachmentFilePath(string filePath, out byte[] fileContent, out string fileHash)
        {
            if (!_fileSystemService.FileExists(filePath))
            {
                fileContent = null;
                fileHash = null;
                return false;
            }

            fileContent = _fileSystemService.ReadAllBytesFromFile(filePath);
            fileHash = _fileSystemService.GetFileHash(filePath);

            return true;
        }

        private void AddAttachmentsFromHardDrive()
        {
            var openFileDialog = new OpenFileDialog
            {
                Multiselect = true,
                DereferenceLinks = true,
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // ShowDialog returns a nullable bool, and Convert.ToBoolean turns null into false, so
            // a cancelled dialog adds nothing.
            if (Convert.ToBoolean(openFileDialog.ShowDialog()))
            {
                var attachmentFilePaths = openFileDialog.FileNames.ToList();
                if (attachmentFilePaths.Any())
                {
                    AddAttachments(attachmentFilePaths);
                }
            }
        }

        /// <summary>
        /// New entries are handed over in one call, so FilesAdded fires once per batch. It fires
        /// even with an empty list when none of the paths existed.
        /// </summary>
        private void AddAttachments(IEnumerable<string> filePaths)
        {
            var attachments = new List<UploadedFileViewModel>();

            foreach (var filePath in filePaths)
            {
                if (GetDataFromAttachmentFilePath(filePath, out var fileContent, out var fileHash))
                {
                    // Example: C:\Docs\report.pdf gives name report and extension .pdf, which
                    // UploadedFileViewModel joins back into report.pdf. The creator is the current
                    // user's kBenutzer.
                    var attachment = new Attachment(new AttachmentFile(
                        key: new DateiKey(),
                        creator: new CreatorKey(_userAccountService.CurrentUser.BenutzerKey.kBenutzer),
                        name: Path.GetFileNameWithoutExtension(filePath),
                        extension: Path.GetExtension(filePath),
                        size: GetFileSize(filePath),
                        hash: fileHash,
                        path: filePath,
                        fileContent: fileContent));

                    attachments.Add(new UploadedFileViewModel(attachment));
                }
            }

            ViewModel.AddFilesToCurrentlyUploadedAttachments(attachments);
        }

        /// <summary>
        /// Size is in whole kilobytes by integer division: 1536 bytes gives 1, and anything under
        /// 1024 bytes gives 0. The length is read through FileInfo, not through the file-system
        /// service.
        /// </summary>
        private int GetFileSize(string selectedFile)
        {
            return Convert.ToInt32(new FileInfo(selectedFile).Length / 1024);
        }

        /// <summary>
        /// Adds straight to AttachedFiles, so neither a FilesAdded event nor a property
        /// notification is raised for these entries.
        /// </summary>
        public void SetAttachments(IEnumerable<Attachment> existingAttachments)
        {
            ViewModel.AttachedFiles.AddRange(existingAttachments.Select(attachment => new UploadedFileViewModel(attachment)));
        }

        /// <summary>
        /// Includes the entries loaded by SetAttachments as well as those added from disk, in list
        /// order.
        /// </summary>
        public IReadOnlyCollection<Attachment> GetAddedAttachments()
        {
            return ViewModel.AttachedFiles.Select(vm => vm.TicketAttachment).ToReadOnlyObservableCollection();
        }
    }

    public class FileUploadFileSystemService : IFileUploadFileSystemService
    {
        public bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public byte[] ReadAllBytesFromFile(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// BitConverter writes the MD5 digest as uppercase pairs separated by dashes, e.g. 0A-1B.
        /// Removing the dashes leaves 32 hex characters.
        /// </summary>
        public string GetFileHash(string filePath)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(filePath))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
            }
        }
    }
}
