using System.Linq;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Interfaces;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Commands.HelpModels;
using DradaRex.PrintModule.Core.Shtrih.Documents;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Base;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Resources;
using DradaRex.Utils;

// ReSharper disable once CheckNamespace

namespace DradaRex.PrintModule.Core
{
    [Interceptor(InterceptorType.None)]
    internal class DocumentExecutor : DocumentExecutorProxy
    {
        #region Nested Types

        #region Private Enums

        private enum PostState
        {
            Idle,
            ReceiptOpened,
            ReceiptStartedByPosition,
            PositionRegistered,
            PositionCancelled,
            ModifierApplied,
            ModifierCancelled,
            ReceiptClosed,
            ReportPrinted
        }

        internal enum PostStateSignal
        {
            OpenReceipt,
            RegisterPosition,
            CancelPosition,
            CancelModifier,
            ApplyModifier,
            CloseReceipt,
            PrintReport,
            Ignore,
            NotSupported,
            SetAdditionalInfo,
            PrintLine,
            SetProductCode,
            AppendAdditionalInfo,
            PrintComment
        }

        internal enum DocumentPrintingState
        {
            nonfiscalPrintingMode,
            fiscalPrintingMode
        }

        #endregion

        #endregion

        #region Fields

        private readonly StateAutomat<PostState, PostStateSignal> mPostStateAutomat;

        protected OperationTypeEnum mOperationType;

        private DocumentPrintingState mDocumentPrintingState;

        #endregion

        #region Constructors

        public DocumentExecutor(IDocument documentExecuting) : base(documentExecuting)
        {
            mDocumentPrintingState = DocumentPrintingState.nonfiscalPrintingMode;
            mPostStateAutomat = new StateAutomat<PostState, PostStateSignal>(PostState.Idle);

            mPostStateAutomat.AddTransition(PostStateSignal.OpenReceipt, PostState.Idle, PostState.ReceiptOpened);

            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.Idle, PostState.ReceiptStartedByPosition);
            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.ReceiptOpened, PostState.PositionRegistered);
            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.ReceiptStartedByPosition, PostState.PositionRegistered);
            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.PositionRegistered, PostState.PositionRegistered);
            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.PositionCancelled, PostState.PositionRegistered);
            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.ModifierApplied, PostState.PositionRegistered);
            mPostStateAutomat.AddTransition(PostStateSignal.RegisterPosition, PostState.ModifierCancelled, PostState.PositionRegistered);

            mPostStateAutomat.AddTransition(PostStateSignal.ApplyModifier, PostState.PositionRegistered, PostState.ModifierApplied);
            mPostStateAutomat.AddTransition(PostStateSignal.ApplyModifier, PostState.ReceiptStartedByPosition, PostState.ModifierApplied);
            mPostStateAutomat.AddTransition(PostStateSignal.ApplyModifier, PostState.ModifierCancelled, PostState.ModifierApplied);
            mPostStateAutomat.AddTransition(PostStateSignal.ApplyModifier, PostState.ModifierApplied, PostState.ModifierApplied);

            mPostStateAutomat.AddTransition(PostStateSignal.CancelPosition, PostState.PositionRegistered, PostState.PositionCancelled);
            mPostStateAutomat.AddTransition(PostStateSignal.CancelPosition, PostState.ReceiptStartedByPosition, PostState.PositionCancelled);
            mPostStateAutomat.AddTransition(PostStateSignal.CancelPosition, PostState.PositionCancelled, PostState.PositionCancelled);
            mPostStateAutomat.AddTransition(PostStateSignal.CancelPosition, PostState.ModifierCancelled, PostState.PositionCancelled);

            mPostStateAutomat.AddTransition(PostStateSignal.CancelModifier, PostState.ModifierApplied, PostState.ModifierCancelled);
            mPostStateAutomat.AddTransition(PostStateSignal.CancelModifier, PostState.ModifierCancelled, PostState.ModifierCancelled);
            mPostStateAutomat.AddTransition(PostStateSignal.CancelModifier, PostState.PositionCancelled, PostState.ModifierCancelled);

            mPostStateAutomat.AddTransition(PostStateSignal.CloseReceipt, PostState.PositionRegistered, PostState.ReceiptClosed);
            mPostStateAutomat.AddTransition(PostStateSignal.CloseReceipt, PostState.ModifierApplied, PostState.ReceiptClosed);
            mPostStateAutomat.AddTransition(PostStateSignal.CloseReceipt, PostState.ReceiptStartedByPosition, PostState.ReceiptClosed);
            mPostStateAutomat.AddTransition(PostStateSignal.CloseReceipt, PostState.PositionCancelled, PostState.ReceiptClosed);
            mPostStateAutomat.AddTransition(PostStateSignal.CloseReceipt, PostState.ModifierCancelled, PostState.ReceiptClosed);

            mPostStateAutomat.AddTransition(PostStateSignal.PrintReport, PostState.Idle, PostState.ReportPrinted);
        }

        #endregion

        #region Methods

        public override void ProcessRequest(AbstractCommand acCommand)
        {
            try
            {
                var signal = GetSignal(acCommand);

                if (signal != PostStateSignal.AppendAdditionalInfo)
                {
                    mDocumentPrintingState = DocumentPrintingState.nonfiscalPrintingMode;
                }

                switch (signal)
                {
                    case PostStateSignal.PrintLine:
                        PrintLine((PrintLineCommand)acCommand);
                        return;
                    case PostStateSignal.PrintReport:
                        mPostStateAutomat.Reset(PostState.Idle);
                        break;
                    case PostStateSignal.Ignore:
                        return;
                    case PostStateSignal.SetAdditionalInfo:
                        SetAdditionalInfo(acCommand);
                        return;
                    case PostStateSignal.PrintComment:
                        PrintComment((PrintTextCommand)acCommand);
                        return;
                    case PostStateSignal.AppendAdditionalInfo:
                        AppendAdditionalInfo((PrintTextCommand)acCommand);
                        return;
                    case PostStateSignal.SetProductCode:
                        SetProductCode((SendTagCommand)acCommand);
                        return;
                    case PostStateSignal.NotSupported:
                        ThrowException(DeviceErrorCodeEnum.CommandNotSupported);
                        break;
                }

                switch (mPostStateAutomat.GetNextState(signal))
                {
                    case PostState.ReceiptOpened:
                        mOperationType = ((OpenReceiptCommand)acCommand).OperationType;
                        Document.Rows.Builder.BeginReceipt();
                        break;
                    case PostState.ReceiptStartedByPosition:
                        mOperationType = ((AbstractPositionCommand)acCommand).OperationType;
                        Document.Rows.Builder.BeginReceipt();
                        RegisterPosition((RegisterPositionCommand)acCommand);
                        break;
                    case PostState.PositionRegistered:
                        RegisterPosition((RegisterPositionCommand)acCommand);
                        break;
                    case PostState.PositionCancelled:
                        CancelPosition((CancelPositionCommand)acCommand);
                        break;
                    case PostState.ModifierApplied:
                        ApplyModifier((ApplyModifierCommand)acCommand);
                        break;
                    case PostState.ModifierCancelled:
                        CancelModifier((CancelModifierCommand)acCommand);
                        break;
                    case PostState.ReceiptClosed:
                        CloseReceipt((CloseReceiptCommand)acCommand);
                        mPostStateAutomat.Reset(PostState.Idle);
                        return;
                    case PostState.ReportPrinted:
                        PrintReport((PrintReportCommand)acCommand);
                        mPostStateAutomat.Reset(PostState.Idle);
                        return;
                }

                mPostStateAutomat.Transit(signal);
            }
            catch (StateAutomatException ex)
            {
                throw new DeviceException(DeviceErrorCodeEnum.WrongCommandSequence, CoreModuleStringResources.WrongCommandSequence + ex.Message);
            }
        }

        private void PrintComment(PrintTextCommand command)
        {
            string text = command.Text;

            if (!TextPatterns.Comment.IsMatch(text))
            {
                return;
            }

            string comment = TextPatterns.Comment.Match(text).Groups[TextPatterns.CommentGroupName].Value;
            Document.Rows.Builder.Write(comment);
        }

        private void PrintLine(PrintLineCommand command)
        {
            if (command.Line != null)
            {
                Document.Rows.Builder.Write(command.Line);
            }
        }

        private void SetProductCode(SendTagCommand command)
        {
            var position = Document.Rows.OfType<RegisterPositionCommand>().LastOrDefault();

            if (position == null)
            {
                return;
            }

            var productCode = (ProductCodeTag)command.Tag;
            position.AdditionalInfo = ProductCodeFormatter.ToText(productCode.Code);
            Document.Rows.Builder.Write(position.AdditionalInfo);
        }

        private void AppendAdditionalInfo(PrintTextCommand command)
        {
            string text = null;

            if (mDocumentPrintingState == DocumentPrintingState.fiscalPrintingMode)
            {
                text = command.Text;
            }

            if (TextPatterns.MultilineStart.IsMatch(command.Text))
            {
                text = TextPatterns.MultilineStart.Match(command.Text).Groups[TextPatterns.ValueGroupName].Value;
                mDocumentPrintingState = DocumentPrintingState.fiscalPrintingMode;
            }

            if (TextPatterns.MultilineEnd.IsMatch(command.Text))
            {
                text = TextPatterns.MultilineEnd.Match(command.Text).Groups[TextPatterns.ValueGroupName].Value;
                mDocumentPrintingState = DocumentPrintingState.nonfiscalPrintingMode;
            }

            if (StringHelper.IsNullOrWhiteSpace(text))
            {
                return;
            }

            var position = Document.Rows.OfType<RegisterPositionCommand>().LastOrDefault();

            if (position == null)
            {
                return;
            }

            position.AdditionalInfo += text;
            Document.Rows.Builder.Overwrite(position.AdditionalInfo);
        }

        private void SetAdditionalInfo<TCommand>(TCommand command) where TCommand : AbstractCommand
        {
            string text = null;
            var textCommand = command as PrintTextCommand;

            if (textCommand != null)
            {
                text = TextPatterns.AdditionalInfo.Match(textCommand.Text).Groups[TextPatterns.ValueGroupName].Value;
            }
            else
            {
                var infoCommand = command as AdditionalInfoCommand;

                if (infoCommand != null)
                {
                    text = infoCommand.Content.Text;
                }
                else
                {
                    var tagCommand = command as SendTagCommand;

                    if (tagCommand != null)
                    {
                        var textTag = tagCommand.Tag as TextTag;

                        if (textTag != null)
                        {
                            text = textTag.Content.Text;
                        }
                    }
                }
            }

            if (StringHelper.IsNullOrWhiteSpace(text))
            {
                return;
            }

            var position = Document.Rows.OfType<RegisterPositionCommand>().LastOrDefault();

            if (position == null)
            {
                return;
            }

            position.AdditionalInfo = text;
            Document.Rows.Builder.Overwrite(text);
        }

        protected virtual void RegisterPosition(RegisterPositionCommand command)
        {
            var tax = command.Tax ?? Document.Rows.GetTable<TaxTable>().First(item => ((TaxRate)item).Number == 1);

            var element = new PositionElement
            {
                OperationType = mOperationType,
                Quantity = command.Quantity,
                Price = command.Price,
                Tax = tax,
                Text = command.Text,
                Sum = command.Sum,
                Name = GetNameWithoutCode(command.Name),
                Code = GetCode(command.Name)
            };

            Document.Rows.Builder.Write(element);
        }

        protected string GetNameWithoutCode(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            var match = TextPatterns.CodePrefix.Match(name);

            if (match.Success)
            {
                string code = match.Groups[TextPatterns.ValueGroupName].Value;
                name = name.Substring(code.Length + 2, name.Length - code.Length - 2);
                return name;
            }

            match = TextPatterns.CodeSuffix.Match(name);

            if (match.Success)
            {
                string code = match.Groups[TextPatterns.ValueGroupName].Value;
                name = name.Substring(0, name.Length - code.Length - 3);
                return name;
            }

            return name;
        }

        protected string GetCode(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            Match match = TextPatterns.CodePrefix.Match(name);

            if (match.Success)
            {
                return match.Groups[TextPatterns.ValueGroupName].Value;
            }

            match = TextPatterns.CodeSuffix.Match(name);

            if (match.Success)
            {
                return match.Groups[TextPatterns.ValueGroupName].Value;
            }

            return null;
        }

        private void CancelPosition(CancelPositionCommand command)
        {
            var tax = command.Tax ?? Document.Rows.GetTable<TaxTable>().First(item => ((TaxRate)item).Number == 1);
            var builder = Document.Rows.Builder;

            builder.Overwrite(new PositionElement
            {
                OperationType = command.OperationType,
                Quantity = command.Quantity,
                Price = command.Price,
                Tax = tax,
                Text = command.Text,
                Sum = command.Sum,
                Name = command.Name,
                IsCancelled = true
            });
        }

        private void ApplyModifier(ApplyModifierCommand command)
        {
            var builder = Document.Rows.Builder;

            builder.Write(new ModifierElement
            {
                OperationType = mOperationType,
                ModifierType = command.ModifierType,
                Text = command.Text,
                Sum = command.Sum,
                Description = FormatModifier(command)
            });
        }

        private void CancelModifier(CancelModifierCommand command)
        {
            var builder = Document.Rows.Builder;

            builder.Overwrite(new ModifierElement
            {
                IsCancelled = true,
                OperationType = mOperationType,
                ModifierType = command.ModifierType,
                Text = command.Text,
                Sum = command.Sum,
                Description = FormatModifier(command)
            });
        }

        private void PrintReport(PrintReportCommand command)
        {
            Document.Rows.Builder.Write(new ReportElement
            {
                OperationType = mOperationType,
                Counters = Document.Rows.Counters
            });
        }

        private void CloseReceipt(CloseReceiptCommand command)
        {
            var builder = Document.Rows.Builder;

            builder.Write(new CloseReceiptElement
            {
                OperationType = mOperationType,
                Sum = command.Sum,
                Change = command.Change,
                PaymentSums = command.Payments.ToArray(),
                Payments = command.Payments,
                Discount = command.Discount,
                PaymentTypes = command.Payments,
                Text = command.Text,
                CustomerContact = command.CustomerContact
            });
        }

        internal PostStateSignal GetSignal(AbstractCommand command)
        {
            if (command is PrintLineCommand)
            {
                return PostStateSignal.PrintLine;
            }

            if (command is OpenReceiptCommand)
            {
                return PostStateSignal.OpenReceipt;
            }

            if (command is RegisterPositionCommand)
            {
                return PostStateSignal.RegisterPosition;
            }

            if (command is CancelPositionCommand)
            {
                return PostStateSignal.CancelPosition;
            }

            if (command is ApplyModifierCommand)
            {
                return PostStateSignal.ApplyModifier;
            }

            if (command is CancelModifierCommand)
            {
                return PostStateSignal.CancelModifier;
            }

            if (command is CloseReceiptCommand)
            {
                return PostStateSignal.CloseReceipt;
            }

            if (command is AdditionalInfoCommand)
            {
                return PostStateSignal.SetAdditionalInfo;
            }

            var tagCommand = command as SendTagCommand;

            if (tagCommand != null)
            {
                if (tagCommand.Tag is TextTag)
                {
                    return PostStateSignal.SetAdditionalInfo;
                }

                if (tagCommand.Tag is ProductCodeTag)
                {
                    return PostStateSignal.SetProductCode;
                }
            }
            else
            {
                var textCommand = command as PrintTextCommand;

                if (textCommand != null)
                {
                    if (TextPatterns.AdditionalInfo.IsMatch(textCommand.Text))
                    {
                        return PostStateSignal.SetAdditionalInfo;
                    }

                    if (TextPatterns.MultilineStart.IsMatch(textCommand.Text))
                    {
                        return PostStateSignal.AppendAdditionalInfo;
                    }

                    if (mDocumentPrintingState == DocumentPrintingState.fiscalPrintingMode)
                    {
                        return PostStateSignal.AppendAdditionalInfo;
                    }

                    if (TextPatterns.Comment.IsMatch(textCommand.Text))
                    {
                        return PostStateSignal.PrintComment;
                    }

                    return PostStateSignal.Ignore;
                }
            }

            return command is PrintReportCommand ? PostStateSignal.PrintReport : PostStateSignal.Ignore;
        }

        private static string FormatModifier(AbstractModifierCommand command)
        {
            return StringHelper.Join<string>(
                NumberFormatter.FormatMoney(command.Sum),
                command.ModifierType == ModifierTypeEnum.Discount ? CoreModuleStringResources.Discount : CoreModuleStringResources.Markup);
        }

        #endregion
    }
}
