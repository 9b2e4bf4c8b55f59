// Stand-in for Revit's API: filtering by parameter values: a provider reads a parameter, a rule tests it.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract class FilterRule
    {
        internal abstract bool Passes(Element e);
        /// <summary>The parameter the rule reads (none for a rule that reads no value).</summary>
        public virtual ElementId GetRuleParameter() => ElementId.InvalidElementId;
    }

    public class ParameterValueProvider
    {
        public ParameterValueProvider(ElementId parameter) { Parameter = parameter; }
        public ElementId Parameter { get; }
    }

    public abstract class FilterStringRuleEvaluator
    {
        internal abstract bool Test(string value, string rule, bool caseSensitive);
    }

    public class FilterStringEquals : FilterStringRuleEvaluator
    {
        internal override bool Test(string value, string rule, bool caseSensitive) =>
            string.Equals(value, rule, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
    }

    public class FilterStringRule : FilterRule
    {
        private readonly ParameterValueProvider m_provider; private readonly FilterStringRuleEvaluator m_eval;
        private readonly string m_value; private readonly bool m_case;
        public FilterStringRule(ParameterValueProvider valueProvider, FilterStringRuleEvaluator evaluator, string ruleString, bool caseSensitive)
        {
            m_provider = valueProvider; m_eval = evaluator; m_value = ruleString; m_case = caseSensitive;
        }
        public string RuleString => m_value;
        public override ElementId GetRuleParameter() => m_provider.Parameter;
        internal override bool Passes(Element e)
        {
            Parameter p = e.BuiltInParameterOf(m_provider.Parameter);
            string v = p == null ? null : p.StorageType == StorageType.String ? p.AsString() : p.AsValueString();
            return p != null && m_eval.Test(v ?? "", m_value, m_case);
        }
    }

    /// <summary>Passes elements that carry a shared parameter of the name.</summary>
    public class SharedParameterApplicableRule : FilterRule
    {
        private readonly string m_name;
        public SharedParameterApplicableRule(string parameterName) { m_name = parameterName; }
        /// <summary>
        /// Any parameter of that name counts here, shared or not; Revit's rule looks only for a
        /// shared parameter of the name.
        /// </summary>
        internal override bool Passes(Element e) => e.GetParameters(m_name).Count > 0;
    }

    public class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule m_rule; private readonly bool m_inverted;
        public ElementParameterFilter(FilterRule rule) : this(rule, false) { }
        public ElementParameterFilter(FilterRule rule, bool inverted) { m_rule = rule; m_inverted = inverted; }
        public override bool PassesFilter(Element element) => m_rule.Passes(element) != m_inverted;
        public IList<FilterRule> GetRules() => new List<FilterRule> { m_rule };
    }
}
