using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules
{
    //Для новых единиц вывод маскировочных марок для стоек лучше сделать через NamingRuleByParameterCommon
    [Obsolete("For new items with marking rules use NamingRuleByParameterCommon")]
    public class NamingRuleCommon : NamingRule, INotifyPropertyChanged
    {
        #region Общие

        /// <summary>
        /// Выводить маскировочные марки для стоек
        /// </summary>
        public bool MarkMembers { get; set; } = true;

        #endregion

        #region Позиции элементов

        /// <summary>
        /// Backing field that is written by the setter but never read by the getter.
        /// </summary>
        private bool _enableMarkPositionMembers = true;
        /// <summary>
        /// Позволяет выставить выводить маскировочную марку для позиций у опорных элементов
        /// </summary>
        public bool EnableMarkPositionMembers
        {
            // The getter always returns true, so the stored value and anything assigned are never
            // read back, and serialisation always writes true.
            get => true;
            set => _enableMarkPositionMembers = value;
        }

        /// <summary>
        /// Выводить маскировочную марку для позиции элементов
        /// </summary>
        public bool MarkPositionMembers { get; set; }

        /// <summary>
        /// Выводить маскировочный код для позиций у стоек
        /// </summary>
        public bool PrintMembersPositions { get; set; } = true;

        /// <summary>
        /// Выводить позиции для элементов у которых есть поворот вдоль оси?
        /// </summary>
        public bool IncludeRotatedPrintElementPositions { get; set; } = true;

        /// <summary>
        /// Выводить позиции для элементов которые имеют торцовку
        /// </summary>
        public bool IncludeWithCutEndsPrintElementPositions { get; set; } = true;

        /// <summary>
        /// Backing field for MembersPositionsProjectedToSide, declared apart from its property. The
        /// Outer default applies when the value is absent from stored XML.
        /// </summary>
        private LayoutMarkingSideEnum _membersPositionsProjectedToSide = LayoutMarkingSideEnum.Outer;
        /// <summary>
        /// Выводить позиции с маскировочными марками для стоек, спроецированными на сторону
        /// </summary>
        public bool PrintMembersPositionsProjectedToSide { get; set; }
        /// <summary>
        /// Выводить выноску на разрез для позиций у стоек
        /// </summary>
        public bool PrintDetailPositionLines { get; set; }

        /// <summary>
        /// Голова отметки позиции для стоек, спроецированная на определённую сторону
        /// </summary>
        public LayoutMarkingSideEnum MembersPositionsProjectedToSide
        {
            get => _membersPositionsProjectedToSide;
            set => _membersPositionsProjectedToSide = value;
        }

        /// <summary>
        /// Left and right side heads are stored separately from MembersPositionsProjectedToSide,
        /// and all three default to Outer independently.
        /// </summary>
        private LayoutMarkingSideEnum _membersLeftPositionsProjectedToSide = LayoutMarkingSideEnum.Outer;
        private LayoutMarkingSideEnum _membersRightPositionsProjectedToSide = LayoutMarkingSideEnum.Outer;

        /// <summary>
        /// Выводить позиции с маскировочными марками для левой стороны стоек, спроецированными на сторону
        /// </summary>
        public bool ProjectMembersLeftSidePositionsToSide { get; set; }
        /// <summary>
        /// Выводить позиции с маскировочными марками для правой стороны стоек, спроецированными на сторону
        /// </summary>
        public bool ProjectMembersRightSidePositionsToSide { get; set; }

        /// <summary>
        /// Голова отметки позиции для левой части стоек, спроецированная на определённую сторону
        /// </summary>
        public LayoutMarkingSideEnum MembersLeftPositionsProjectedToSide
        {
            get => _membersLeftPositionsProjectedToSide;
            set => _membersLeftPositionsProjectedToSide = value;
        }
        /// <summary>
        /// Голова отметки позиции для правой части стоек, спроецированная на определённую сторону
        /// </summary>
        public LayoutMarkingSideEnum MembersRightPositionsProjectedToSide
        {
            get => _membersRightPositionsProjectedToSide;
            set => _membersRightPositionsProjectedToSide = value;
        }

        /// <summary>
        /// Выводить маскировочную марку на определённой стороне(если выбор - "внешняя сторона", то такое поведение есть по умолчанию)
        /// </summary>
        public LayoutMarkingSideEnum MarkingSide
        {
            get => _markingSide;
            set => _markingSide = value;
        }

        /// <summary>
        /// Outer is the default marking side. Per the summary above, choosing Outer reproduces the
        /// behaviour without this setting.
        /// </summary>
        private LayoutMarkingSideEnum _markingSide = LayoutMarkingSideEnum.Outer;
        /// <summary>
        /// Поведение head отметки позиции
        /// (если выбор - "внешняя сторона", то такое поведение есть по умолчанию)
        /// </summary>
        public LayoutMarkingSideEnum MarkPositionSide
        {
            get => _markPositionSide;
            set => _markPositionSide = value;
        }

        /// <summary>
        /// Defaults to Outer, which per its summary matches the behaviour when no side is chosen.
        /// </summary>
        private LayoutMarkingSideEnum _markPositionSide = LayoutMarkingSideEnum.Outer;
        /// <summary>
        /// Выводить стрелки на сторонах позиций
        /// </summary>
        public bool PrintSidePositionArrows { get; set; }

        /// <summary>
        /// Рассматривать ли другие метки позиций у которых возможно наложение текста на текст или линию, для того чтобы их сдвигать
        /// </summary>
        public bool MoveOverlappingPositionMarks { get; set; }
        /// <summary>
        /// Defaults to Outer then Inner. The list is replaced as a whole when assigned, and the
        /// setter accepts null, leaving ProjectionSides null.
        /// </summary>
        private List<LayoutMarkingSideEnum> _projectionSides = new List<LayoutMarkingSideEnum>
        {
            LayoutMarkingSideEnum.Outer, LayoutMarkingSideEnum.Inner
        };

        /// <summary>
        /// Excluded from XML, so a deserialised instance always has the default two-side list,
        /// never a saved one.
        /// </summary>
        [XmlIgnore]
        public List<LayoutMarkingSideEnum> ProjectionSides
        {
            get => _projectionSides;
            set => _projectionSides = value;
        }

        #endregion
    }
}
