# Stand-in for the scheduling engine's Tcl functions (the engine is not rebuilt). MineSchedRunFunction
# runs the functions whose files the program reads next, from the Parameters.xml that preparing the
# parameters wrote into the trash folder and the scenario's model files:
#   Prepare_Model                writes Model/material_summary_<location>.csv (material class, property,
#                                value) in the results folder for each production location: its model
#                                (of any kind, model_functions.tcl; of a CSV or block model the blocks
#                                that meet the location's block and X, Y, Z plane constraints) summed by
#                                class (volume, mass, qualities); where the model places its blocks, also
#                                Model/material_blocks_<location>.csv, a block a line (ModelBlocks); a
#                                fill location's Model/volume_bench_and_group_summary_<location>.csv
#   the model functions          model_functions.tcl
#   Check Parameters             writes the check report (lines "Error #n: ...") and prints each error
#   Calculate Block Precedences  writes Precedences/blocks.bin: one block a prepared location, no
#                                block precedences
# The geometry output functions (blocks, bench plans, end of period surfaces, periods into block models) are
# in geometry_functions.tcl. Any other function is not provided by the stand-in and fails.

namespace eval ::MineSchedEngine {}

source -encoding utf-8 [file join [file dirname [info script]] geometry.tcl]
source -encoding utf-8 [file join [file dirname [info script]] geometry_functions.tcl]
source -encoding utf-8 [file join [file dirname [info script]] model_functions.tcl]
source -encoding utf-8 [file join [file dirname [info script]] report_functions.tcl]

# A message of the engine: printed (so it comes back as a message) and added to the run's log file.
proc ::MineSchedEngine::Message { text } {
    puts $text
    if { [info exists ::__MINESCHED_LOG_FILENAME__] && $::__MINESCHED_LOG_FILENAME__ ne "" } {
        set log [open $::__MINESCHED_LOG_FILENAME__ a]
        fconfigure $log -encoding utf-8
        puts $log $text
        close $log
    }
}

proc ::MineSchedEngine::ReadFile { path } {
    set f [open $path r]
    fconfigure $f -encoding utf-8
    set text [read $f]
    close $f
    return [string trimleft $text \ufeff]
}

proc ::MineSchedEngine::WriteFile { path text } {
    file mkdir [file dirname $path]
    set f [open $path w]
    fconfigure $f -encoding utf-8
    puts -nonewline $f $text
    close $f
}

proc ::MineSchedEngine::Unescape { text } {
    return [string map { &lt; < &gt; > &quot; \" &apos; ' &amp; & } $text]
}

# The value of the first <tag ...>value</tag> in xml ("" when absent or empty).
proc ::MineSchedEngine::Value { xml tag } {
    if { [regexp "<$tag\[^>/\]*>(\[^<\]*)</$tag>" $xml -> value] } {
        return [Unescape $value]
    }
    return ""
}

# The text of the list <$list ...> of Parameters.xml ("" when empty).
proc ::MineSchedEngine::List { xml list } {
    if { [regexp "<$list type=\"list\">(.*?)</$list>" $xml -> items] } {
        return $items
    }
    return ""
}

# The <element type="$type"> items of the list <$list>, as text.
proc ::MineSchedEngine::Elements { xml list type } {
    return [lrange [split [string map [list "<element type=\"$type\"" \x01] [List $xml $list]] \x01] 1 end]
}

# The text of Parameters.xml in the trash folder.
proc ::MineSchedEngine::ParametersXml { parameters } {
    return [ReadFile [file join [dict get $parameters TrashFolder] Parameters.xml]]
}

# The schedule of Parameters.xml in the trash folder: dict with "locations" (name -> geological
# source) and "models" (name -> dict of the CSV model definition's file and columns).
proc ::MineSchedEngine::ReadParameters { parameters } {
    set file [file join [dict get $parameters TrashFolder] Parameters.xml]
    if { ![file exists $file] } {
        error "No parameters file $file: prepare the parameters first"
    }
    set xml [ReadFile $file]
    set locations [dict create]
    foreach item [Elements $xml ProductionLocations ProductionLocation] {
        # The location's own Name comes last, after its spatial properties.
        set names [regexp -all -inline {<Name type="string">([^<]*)</Name>} $item]
        dict set locations [Unescape [lindex $names end]] [Value $item GeologicalSourceName]
    }
    set models [dict create]
    foreach item [Elements $xml CSVModelDefinitions CSVModelDefinition] {
        set qualities [dict create]
        foreach { -> quality column } [regexp -all -inline {<key type="string">([^<]*)</key>\s*<value type="string">([^<]*)</value>} $item] {
            dict set qualities [Unescape $quality] [Unescape $column]
        }
        dict set models [Value $item Name] [dict create file [Value $item FilePath] \
            material [Value $item MaterialClassColumnName] volume [Value $item VolumeColumnName] \
            mass [Value $item MassColumnName] qualities $qualities]
    }
    set other {}
    foreach list { BlockModelNames GridModelNames StringCentroidModelNames StringPolygonModelNames } {
        foreach { -> name } [regexp -all -inline {<element type="string"[^>]*>([^<]*)</element>} [List $xml $list]] {
            lappend other [Unescape $name]
        }
    }
    return [dict create locations $locations models $models othermodels $other]
}

proc ::MineSchedEngine::ModelFile { parameters model } {
    set path [string map { \\ / } [dict get $model file]]
    if { [dict exists $parameters WorkingDirectory] } {
        set path [file join [dict get $parameters WorkingDirectory] $path]
    }
    return $path
}

proc ::MineSchedEngine::SplitCsvLine { line } {
    set values {}
    foreach value [split $line ,] {
        lappend values [string trim [string trim $value] \"]
    }
    return $values
}

# The problems of a CSV model: a missing file or a named column that its header lacks.
proc ::MineSchedEngine::CheckModel { parameters name model } {
    set file [ModelFile $parameters $model]
    if { ![file exists $file] } {
        return [list "Model \"$name\": the file $file does not exist"]
    }
    set header [SplitCsvLine [lindex [split [ReadFile $file] \n] 0]]
    set problems {}
    foreach column [concat [list [dict get $model material] [dict get $model volume] [dict get $model mass]] [dict values [dict get $model qualities]]] {
        if { $column ne "" && [lsearch -exact -nocase $header $column] < 0 } {
            lappend problems "Model \"$name\": the file $file has no column \"$column\""
        }
    }
    return $problems
}

proc ::MineSchedEngine::Number { row index } {
    return [expr { $index < 0 ? 0.0 : double([lindex $row $index]) }]
}

proc ::MineSchedEngine::Add { sumsName key value } {
    upvar $sumsName sums
    if { ![dict exists $sums $key] } {
        dict set sums $key 0.0
    }
    dict set sums $key [expr { [dict get $sums $key] + $value }]
}

proc ::MineSchedEngine::SafeFilename { name } {
    return [regsub -all {[<>:"/\\|?*\x01-\x1f]} $name _]
}

proc ::MineSchedEngine::PrepareModel { parameters } {
    set locations [ReadLocations $parameters]
    set names [dict keys $locations]
    if { [dict exists $parameters PrepareLocations] && [dict get $parameters PrepareLocations] ne "" } {
        set names [split [dict get $parameters PrepareLocations] ";"]
    }
    set setup [ReadModelSetup $parameters]
    set definitions [ReadModelDefinitions $parameters]
    set items [ProductionLocations [ParametersXml $parameters]]
    foreach location $names {
        Message "Preparing the model of location \"$location\""
        if { ![dict exists $locations $location] } {
            error "Location \"$location\" is not a location of the parameters"
        }
        set l [dict get $locations $location]
        if { [dict get $l kind] eq "fill" } {
            WriteFillSummary $parameters $definitions $setup $location $l
        } else {
            set source [Field $l GeologicalSourceName]
            set cells [ModelCells $parameters $definitions $setup $source]
            set model [file join [dict get $parameters ResultsFolder] Model]
            WriteFile [file join $model "material_summary_[SafeFilename $location].csv"] [ModelSummary $setup \
                [ModelCells $parameters $definitions $setup $source [dict get $items $location]]]
            set blocks [file join $model "material_blocks_[SafeFilename $location].csv"]
            file delete $blocks
            set text [ModelBlocks $parameters $setup $definitions $location $source $cells]
            if { $text ne "" } {
                WriteFile $blocks $text
            }
        }
    }
    return [llength $names]
}

# Define_Geology checks the models; Setup_Schedule also checks the locations' geological sources.
proc ::MineSchedEngine::CheckParameters { parameters } {
    set groups [split [dict get $parameters ParameterGroups] ";, "]
    set problems {}
    if { [catch { set schedule [ReadParameters $parameters] } message] } {
        lappend problems $message
    } else {
        dict for { name model } [dict get $schedule models] {
            set problems [concat $problems [CheckModel $parameters $name $model]]
        }
        if { "Setup_Schedule" in $groups } {
            dict for { location source } [dict get $schedule locations] {
                if { ![dict exists $schedule models $source] && $source ni [dict get $schedule othermodels] } {
                    lappend problems "Location \"$location\" has no geological model \"$source\""
                }
            }
        }
    }
    set report "<html><body>\n<h1>Parameter validation results: [join $groups {, }]</h1>\n"
    set n 0
    foreach problem $problems {
        set line "Error #[incr n]: $problem"
        Message $line
        append report "<p>[string map { & &amp; < &lt; > &gt; } $line]</p>\n"
    }
    append report "</body></html>\n"
    WriteFile [dict get $parameters CheckInputResultsFilename] $report
    return $n
}

proc ::MineSchedEngine::CalculateBlockPrecedences { parameters } {
    set schedule [ReadParameters $parameters]
    set text ""
    foreach location [dict keys [dict get $schedule locations]] {
        append text "$location,1\n"
    }
    WriteFile [file join [dict get $parameters ResultsFolder] Precedences blocks.bin] $text
    return ""
}

proc MineSchedRunFunction { name parameters } {
    switch -- $name {
        "Prepare_Model" { return [::MineSchedEngine::PrepareModel $parameters] }
        "Check Parameters" { return [::MineSchedEngine::CheckParameters $parameters] }
        "Calculate Block Precedences" { return [::MineSchedEngine::CalculateBlockPrecedences $parameters] }
        "Create Production Block Graphical Results" { return [::MineSchedEngine::CreateBlockGraphicalResults $parameters] }
        "Create Production Bench Plans" { return [::MineSchedEngine::CreateBenchPlans $parameters] }
        "Create Production End Of Period Surfaces" { return [::MineSchedEngine::CreateEndOfPeriodSurfaces $parameters] }
        "Write Periods to Production Block Model" { return [::MineSchedEngine::WritePeriodsToBlockModel $parameters] }
        "Prepare Model For Headings" { return [::MineSchedEngine::PrepareModelForHeadings $parameters] }
        "Create Mining Location Bench And Group Material Class Report" { return [::MineSchedEngine::BenchAndGroupReport $parameters] }
        "Create Block Model Attributes Report" { return [::MineSchedEngine::BlockModelAttributesReport $parameters] }
        "Create Material Class Report" { return [::MineSchedEngine::BlockModelMaterialClassReport $parameters 0] }
        "Create Partial Percentages Material Class Report" { return [::MineSchedEngine::BlockModelMaterialClassReport $parameters 1] }
        "BM_Apply_Material_Class_Values" { return [::MineSchedEngine::ApplyMaterialClassValues $parameters] }
        "Create Grid Model Summary Report" { return [::MineSchedEngine::GridModelSummaryReport $parameters] }
        "Create Standard Production Report" { return [::MineSchedEngine::CreateStandardProductionReport $parameters] }
        "Export Production to ODBC Database" { return [::MineSchedEngine::ExportProductionToODBC $parameters] }
        "Export Production to Microsoft Access Database" { return [::MineSchedEngine::ExportProductionToAccess $parameters] }
        default { error "The stand-in scheduling engine does not provide the function \"$name\"" }
    }
}
