/*
 * Presents four resource values that are worked out on demand from a base operand and an ordered
 * list of arithmetic steps, each taking either another resource set or a constant. Nothing is
 * cached: every indexer read starts from the base value and replays the steps in the order they
 * were added. Adding or removing steps raises change notifications for all four values. Change
 * events from the base and from resource-set operands are passed on under the same property name,
 * so listeners re-read the computed result.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SytaRix
{
    public class DynamicWoodClayIronCrop:WoodClayIronCropBase
    {
        /// <summary>
        /// Starting value for every computation; the constructor that takes an operand subscribes
        /// to its changes, and the parameterless one does not.
        /// </summary>
        private IWoodClayIronCrop operand;
        private List<Operation> operations = new List<Operation>();
        public DynamicWoodClayIronCrop()
        {
            operand = new WoodClayIronCrop();
        }
        public DynamicWoodClayIronCrop(IWoodClayIronCrop operand)
        {
            this.operand = operand;
            this.operand.PropertyChanged += new PropertyChangedEventHandler(operand_PropertyChanged);
        }
        protected virtual void AllPropertiesChanged()
        {
            // Indices 0 to 3 map to the four resource names, so one call notifies every value.
            for (int a = 0; a < 4; a++)
            {
                OnPropertyChanged(WoodClayIronCropBase.GetNameOfIndex(a));
            }
        }

        /// <summary>
        /// Each step sets only one operand: a null OperandWCIC marks a constant step, which both
        /// the indexer and RemoveAllOperations rely on.
        /// </summary>
        private class Operation
        {
            private OperationType oper;
            private IWoodClayIronCrop operandWCIC;
            private int operandInt;
            public Operation(OperationType oper, IWoodClayIronCrop operand)
            {
                this.oper = oper;
                this.operandWCIC = operand;
            }
            public Operation(OperationType oper, int operand)
            {
                this.oper = oper;
                this.operandInt = operand;
            }

            public OperationType Oper
            {
                get { return oper; }
            }

            public IWoodClayIronCrop OperandWCIC
            {
                get { return operandWCIC; }
            }

            public int OperandInt
            {
                get { return operandInt; }
            }

        }
        /// <summary>
        /// The operand must not be null, because subscribing to its PropertyChanged event
        /// dereferences it.
        /// </summary>
        public void AddOperation(OperationType type, IWoodClayIronCrop operand)
        {
            operations.Add(new Operation(type, operand));
            // Subscribed once for each operation; removing the operation unsubscribes it.
            operand.PropertyChanged += new PropertyChangedEventHandler(operand_PropertyChanged);
            AllPropertiesChanged();
        }
        public void AddOperation(OperationType type, int operand)
        {
            operations.Add(new Operation(type, operand));
            AllPropertiesChanged();
        }
        public void Add(IWoodClayIronCrop operand)
        {
            AddOperation(OperationType.add, operand);
        }
        public void Add(int operand)
        {
            AddOperation(OperationType.add, operand);
        }
        public void Substarct(IWoodClayIronCrop operand)
        {
            AddOperation(OperationType.sub, operand);
        }
        public void Substract(int operand)
        {
            AddOperation(OperationType.sub, operand);
        }
        public void Multiply(IWoodClayIronCrop operand)
        {
            AddOperation(OperationType.mul, operand);
        }
        public void Multiply(int operand)
        {
            AddOperation(OperationType.mul, operand);
        }
        public void Divide(IWoodClayIronCrop operand)
        {
            AddOperation(OperationType.div, operand);
        }
        public void Divide(int operand)
        {
            AddOperation(OperationType.div, operand);
        }
        public void RemoveAllOperations(IWoodClayIronCrop operand)
        {
            // Walks backwards so that RemoveAt does not shift entries not yet visited.
            for(int a=operations.Count-1;a>=0;a--)
            {
                Operation op = operations[a];
                // Casting to object forces a reference comparison; passing null therefore matches,
                // and removes, every constant step.
                if ((object)op.OperandWCIC == (object)operand)
                {
                    operations.RemoveAt(a);
                    if (operand != null)
                        operand.PropertyChanged -= new PropertyChangedEventHandler(operand_PropertyChanged);
                }
            }
            // Notifies all four values even when no step matched.
            AllPropertiesChanged();
        }
        public void RemoveAllOperations(OperationType operType, IWoodClayIronCrop operand)
        {
            for (int a = operations.Count - 1; a >= 0; a--)
            {
                Operation op = operations[a];
                // Like the other overload, but only steps of the given type match.
                if(op.Oper == operType && (object)op.OperandWCIC == (object)operand)
                {
                    operations.RemoveAt(a);
                    if (operand != null)
                        operand.PropertyChanged -= new PropertyChangedEventHandler(operand_PropertyChanged);
                }
            }
            AllPropertiesChanged();
        }
        /// <summary>
        /// Passes the operand's property name on unchanged, so a change to one resource of any
        /// operand is announced here for that same resource.
        /// </summary>
        void operand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        public override int this[int index]
        {
            get
            {
                // Example: base wood 100 with the steps add 20 and then div 3 gives (100 + 20) / 3
                // = 40, since integer division truncates.
                int op1 = operand[index];
                foreach (Operation op in operations)
                {
                    int Num2;
                    if (op.OperandWCIC != null)
                        Num2 = op.OperandWCIC[index];
                    else
                        Num2 = op.OperandInt;
                    // An operand value of int.MinValue makes the step do nothing for that index,
                    // and division by zero is skipped the same way below.
                    if (Num2 != int.MinValue)
                    {
                        switch (op.Oper)
                        {
                            case OperationType.add: op1 += Num2; break;
                            case OperationType.sub: op1 -= Num2; break;
                            case OperationType.mul: op1 *= Num2; break;
                            case OperationType.div:
                                {
                                    if (Num2 != 0)
                                        op1 /= Num2;
                                    break;
                                }
                        }
                    }
                }
                return op1;
            }
            set
            {
 	            base[index] = value;
            }
        }
        /// <summary>
        /// Counts steps with either kind of operand.
        /// </summary>
        public int OperationCount
        {
            get { return operations.Count; }
        }
    }
}
