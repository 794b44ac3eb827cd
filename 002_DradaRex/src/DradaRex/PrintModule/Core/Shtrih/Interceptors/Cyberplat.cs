namespace DradaRex.PrintModule.Core.Shtrih.Interceptors {
    using System.Linq;
    using Utils;
    using DradaRex.Constants.Enums;
    using DradaRex.PrintModule.Core.Shtrih.Commands;
    using DradaRex.PrintModule.Core.Shtrih.CommonTypes;
    using DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    [Interceptor(InterceptorType.Cyberplat)]
    class Cyberplat : BaseInterceptor
    {
        #region Fields

        private readonly EnumStateMachine<State, ActionOfMachine> _stateMachineStates;
        private OperationTypeEnum _operationType;
        private string _currentCheckText = "";
        #endregion

        #region Constructor

        public Cyberplat(ShtrihDevice device)
            : base(device)
        {
            _stateMachineStates = new EnumStateMachine<State, ActionOfMachine>(State.NotWaitAnyCommand);
            _stateMachineStates.Configure(ActionOfMachine.OpenCheck, State.NotWaitAnyCommand, State.CheckOpened);

            _stateMachineStates.Configure(ActionOfMachine.FnTagAdd, State.CheckOpened, State.FnTagAdded);
            _stateMachineStates.Configure(ActionOfMachine.FnTagAdd, State.FnTagAdded, State.FnTagAdded);
            _stateMachineStates.Configure(ActionOfMachine.FnTagAdd, State.SaleRegistered, State.FnTagAdded);

            _stateMachineStates.Configure(ActionOfMachine.Sale, State.CheckOpened, State.SaleRegistered);
            _stateMachineStates.Configure(ActionOfMachine.Sale, State.SaleRegistered, State.SaleRegistered);
            _stateMachineStates.Configure(ActionOfMachine.Sale, State.FnTagAdded, State.SaleRegistered);

            _stateMachineStates.Configure(ActionOfMachine.CloseCheck, State.FnTagAdded, State.CheckClosed);
            _stateMachineStates.Configure(ActionOfMachine.CloseCheck, State.SaleRegistered, State.CheckClosed);

            _stateMachineStates.Configure(ActionOfMachine.CancelCheck, State.CheckCanceled);
        }

        #endregion

        #region Base overrides

        public override void ExecuteCommandInternal(ShtrihCommand command)
        {
            try
            {
                var dradaRexCommand = Device.DeviceState.DradaRexCommand;
                var action = GetActionType(dradaRexCommand);
                switch (action)
                {
                    case ActionOfMachine.PrintText:
                        PrintText((StlsCommandPrintText)dradaRexCommand);
                        return;
                    case ActionOfMachine.Unhandled:
                        return;
                    case ActionOfMachine.Storno:
                        SetErrorCode(ResultCode.CommandNotSupported);
                        break;
                }

                switch (_stateMachineStates.GetNextState(action))
                {
                    case State.SaleRegistered:
                        HandleSaleCommand((StlsCommandSale)dradaRexCommand);
                        break;
                    case State.FnTagAdded:
                        FnTagAdd((IsclFiscalStringOperationRequest)dradaRexCommand);
                        break;
                    case State.CheckClosed:
                        HandleCloseCheckCommand((StlsCommandCloseCheck)dradaRexCommand);
                        _stateMachineStates.ChangeState(State.NotWaitAnyCommand);
                        return;
                    case State.CheckOpened:
                        HandleOpenCheckCommand((StlsCommandOpenCheck)dradaRexCommand);
                        break;
                    case State.CheckCanceled:
                        HandleCancelCheckCommand();
                        _stateMachineStates.ChangeState(State.NotWaitAnyCommand);
                        return;
                }

                _stateMachineStates.RunAction(action);
            }
            catch (UtilsException e)
            {
                throw new ShtrikDeviceException(ResultCode.GeneralError, "Ошибка в периферийном устройстве. " + e.Message);
            }
        }

        private static ActionOfMachine GetActionType(ShtrihCommand command)
        {
            if (command is StlsCommandOpenCheck)
            {
                return ActionOfMachine.OpenCheck;
            }
            if (command is IsclFiscalStringOperationRequest)
            {
                return ActionOfMachine.FnTagAdd;
            }
            if (command is StlsCommandSale)
            {
                return ActionOfMachine.Sale;
            }
            if (command is StlsCommandCloseCheck)
            {
                return ActionOfMachine.CloseCheck;
            }
            if (command is StlsCommandCancelCheck)
            {
                return ActionOfMachine.CancelCheck;
            }
            if (command is StlsCommandPrintText)
            {
                return ActionOfMachine.PrintText;
            }
            if (command is StlsCommandStorno)
            {
                return ActionOfMachine.Storno;
            }
            return ActionOfMachine.Unhandled;
        }

        #endregion

        #region Private memebers

        private void HandleOpenCheckCommand(StlsCommandOpenCheck command)
        {
            _currentCheckText = string.Empty;
            _operationType = command.OperationType;
            Device.DeviceState.CasheboxManager.OpenCheck();
        }

        private void FnTagAdd(IsclFiscalStringOperationRequest command)
        {
            _currentCheckText = string.Concat(_currentCheckText, command.CheckFormatedText.Trim(), "\r\n");
        }

        private void HandleSaleCommand(StlsCommandSale command)
        {
            var sale = new SaleData
                           {
                               OperationType = _operationType,
                               Taxes = command.Taxes,
                               Price = command.Price,
                               Quantity = command.Quantity,
                               Department = command.Department ?? Device.DeviceState.GetSettings<DepartmentCollection>().First(department => department.Number == 1),
                               TaxationSystem = command.TaxationSystem,
                               Name = string.Concat(_currentCheckText, "\r\n", command.Text).Trim()
                           };
            Device.DeviceState.CasheboxManager.RegisterSale(sale);
            _currentCheckText = string.Empty;
        }

        private void PrintText(StlsCommandPrintText command)
        {
            if (command.Text != null)
            {
                Device.DeviceState.CasheboxManager.PrintText(command.Text);
            }
        }

        /// <summary>
        /// Провести документ
        /// </summary>
        private void HandleCloseCheckCommand(StlsCommandCloseCheck command)
        {
            Device.DeviceState.CasheboxManager.CloseCheck(new CloseCheckData
                                                              {
                                                                  OperationType = _operationType,
                                                                  Taxes = command.Taxes,
                                                                  Discount = command.Discount,
                                                                  Payments = command.Payments.ToArray(),
                                                                  Text = command.Text,
                                                                  Rounding = command.Rounding,
                                                                  CustomerContact = command.CustomerContact,
                                                                  TaxationSystem = command.TaxationSystem,
                                                                  TaxSums = command.TaxSums
                                                              });
        }

        private void HandleCancelCheckCommand()
        {
            var cancelData = new CancelCheckData
                                 {
                                     OperationType = _operationType,
                                     Cashier = Device.DeviceState.Cashier
                                 };
            Device.DeviceState.CasheboxManager.CancelCheck(cancelData);
        }
        #endregion

        #region Nested types

        private enum State
        {
            NotWaitAnyCommand = 0,
            SaleRegistered = 1,
            FnTagAdded = 2,
            CheckClosed = 3,
            CheckOpened = 4,
            CheckCanceled = 5
        }

        private enum ActionOfMachine
        {
            OpenCheck = 0,
            Sale = 1,
            FnTagAdd = 2,
            CloseCheck = 3,
            CancelCheck = 4,
            Unhandled = 5,
            Storno = 6,
            PrintText = 7
        }

        #endregion
    }
}
